/*
 * Event data naming which overlay type changed and its new visibility mode; both properties stay
 * settable after construction.
 */
using System;

namespace VELMERIX.Shared.Visibility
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
