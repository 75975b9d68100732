/*
 * Declares the native functions of SPdbUSBm.dll for the forms to call through platform invoke with
 * default marshalling. Each one returns a short, and those that act on a device take the channel
 * number last. The library is found and loaded on the first call, so a missing DLL shows up then
 * as a DllNotFoundException, not at startup.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace SM_Series_SDK
{
    /// <summary>
    /// The entry points of the spectrometer driver library that the forms call.
    /// </summary>
    public class SPdbUSBm
    {
        [DllImport("SPdbUSBm.dll")]
        public static extern short spTestAllChannels(short sOption);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spSetupAllChannels();
        /// <summary>
        /// Model and Serial go across as ANSI character buffers that the native code writes into,
        /// so each StringBuilder needs enough capacity before the call.
        /// </summary>
        [DllImport("SPdbUSBm.dll")]
        public static extern short spDevInfo(StringBuilder Model, StringBuilder Serial, short Channel);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spInitGivenChannel(short CCDType, short Channel);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spSetTEC(long lOnOff, short Channel);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spSelectCF(long lOnOff, short Channel);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spGetDevIsNew(short Channel);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spSetIntMode(short Mode, int IntTime, short Channel);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spSetTrgEx(short TrgMode, short Channel);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spSetIntEx(int IntTime, short Channel);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spSetDblIntEx(int IntTime, short Channel);
        /// <summary>
        /// The int and double arrays in these calls are blittable, so they are pinned and passed as
        /// a pointer to their first element. The native side writes straight into the caller's
        /// array, which must already be long enough for what it writes.
        /// </summary>
        [DllImport("SPdbUSBm.dll")]
        public static extern short spGetWLTable(double[] WLTable, short Channel);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spPolyFit(double[] X, double[] Y, int Count, double[] Coefficient, int Order);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spPolyCalc(double[] Coefficient, int Order, double X, double[] Y);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spReadDataEx(int[] Data, short Channel);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spReadDataExOutTrg(int[] Data, short Channel);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spSetOutTrgPin(short Pin, short Channel);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spReadDark(int[] Data, int Average, short Channel);
        /// <summary>
        /// Under default marshalling a C# bool goes across as a four-byte Win32 BOOL.
        /// </summary>
        [DllImport("SPdbUSBm.dll")]
        public static extern short spSetBaseLineCorrection(bool OnOff, short StepSize, double K, short Channel);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spSetOffsetCorrection(bool OnOff, short Channel);
        [DllImport("SPdbUSBm.dll")]
        public static extern short spSetExtEdgeMode(short Mode, short Channel);
    }
}
