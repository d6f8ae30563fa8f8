using System.Runtime.InteropServices;
using System.Windows.Forms;
using CaptureTools.Natives;
using CaptureTools.Natives.Structs;

namespace CaptureTools
{
    /// <summary>
    /// Asks Windows about the monitors behind the displays.
    /// </summary>
    internal static class ScreenInterrogatory
    {
        #region Public Methods
        // the name of the monitor that shows a display, or the display's own name if there is none
        public static string DeviceFriendlyName(Screen screen)
        {
            // set up struct
            DISPLAY_DEVICE device = new DISPLAY_DEVICE
            {
                cb = Marshal.SizeOf(typeof(DISPLAY_DEVICE))
            };

            // the first device under a display is its monitor
            return User32.EnumDisplayDevices(screen.DeviceName, 0, ref device, 0) ? device.DeviceString : screen.DeviceName;
        }
        #endregion
    }
}
