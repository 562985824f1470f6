/*
 * Bit flags for creating a multi-playback view model; 0x1 | 0x2 = 3 sets both.
 */
using System;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    [Flags]
    public enum MultiPlaybackViewModelCreationModes
    {
        None = 0x0,
        LockPlayerChannel = 0x1,
        OmitAutoTrackSelection = 0x2,
    }
}
