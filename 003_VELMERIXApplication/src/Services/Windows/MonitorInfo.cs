using System.Drawing;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Services.Windows
{
    /// <summary>
    /// One display of the machine (or a screen of a video wall), as the window service lists it
    /// in Displays and opens child frames on it by its DisplayIdentifier.
    /// </summary>
    public class MonitorInfo : ViewModel
    {
        public MonitorInfo()
        {
        }

        public MonitorInfo(string displayName, string displayIdentifier, Rectangle bounds, Rectangle physicalArea, bool primary, bool isAvailable)
        {
            DisplayName = displayName;
            DisplayIdentifier = displayIdentifier;
            Bounds = bounds;
            PhysicalArea = physicalArea;
            Primary = primary;
            IsAvailable = isAvailable;
            Title = displayName;
        }

        public string DisplayName { get; }

        /// <summary>
        /// The display's device name without "\\.\DISPLAY" (DisplayInfoOperations.NormalizeNameString).
        /// </summary>
        public string DisplayIdentifier { get; }

        /// <summary>
        /// The display's area in device-independent units, where windows are placed.
        /// </summary>
        public Rectangle Bounds { get; }

        /// <summary>
        /// The display's area in pixels; NormalizeDisplaysCoordinates shifts it so that no
        /// display starts below zero.
        /// </summary>
        public Rectangle PhysicalArea { get; set; }

        public bool Primary { get; }

        public bool? IsAvailable { get; }

        /// <summary>
        /// The display's number as Windows shows it (1 for DISPLAY1).
        /// </summary>
        public int Position { get; set; }
    }
}
