using System;
using System.Text;

namespace SM_Series_SDK
{
    /// <summary>
    /// What the main form keeps for each channel: the names the driver reports, the readout
    /// layout DeviceSetup picks from the model, and the channel's acquisition settings.
    /// </summary>
    public struct DeviceInfo
    {
        public StringBuilder Model;
        public StringBuilder Serial;
        public int nTOTPixelNo;
        public int nRealPixelNo;
        public int EffectivePixelIndex;
        public short CCDType;
        public int USBSpeed;
        public int lIntTime;
        public int lTimeAvg;
    }
}
