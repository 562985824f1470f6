/*
 * Finds the monitor a WPF window is on and turns that monitor's device name into a short display
 * identifier.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace VELMERIX.Application.Services.Windows
{
    public static class DisplayInfoOperations
    {
        public static string NormalizeNameString(string name)
        {
            // Removes every backslash, every dot and the exact uppercase DISPLAY, then trims, so a
            // device name like \\.\DISPLAY2 becomes 2.
            name = name.Replace(@"\", "");
            name = name.Replace(@".", "");
            name = name.Replace(@"DISPLAY", "");
            name = name.Trim();
            return name;
        }

        public static string GetDisplayNameByWindow(Window window)
        {
            Screen screen = Screen.FromHandle(new WindowInteropHelper(window).Handle);

            if (screen == null)
                throw new ArgumentException("Window not found");

            var displayName = NormalizeNameString(screen.DeviceName);
            return displayName;
        }
    }
}
