/*
 * Event data naming the overlay type whose visibility changed and the mode it changed to; both are
 * set by the constructor.
 */
using System;

namespace VELMERIX.Application.Services.LayoutAppearance
{
    public class OverlayVisibilityModeChangedEventArgs : EventArgs
    {
        public OverlayVisibilityModeChangedEventArgs(OverlayType type, OverlayVisibilityMode visibilityMode)
        {
            Type = type;
            VisibilityMode = visibilityMode;
        }

        public OverlayType Type { get; set; }
        public OverlayVisibilityMode VisibilityMode { get; set; }
    }
}
