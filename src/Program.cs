/*
 * Starts the Windows Forms message loop on the main SDK_USBm window.
 */
using System;
using System.Windows.Forms;

namespace SM_Series_SDK
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new SDK_USBm());
        }
    }
}
