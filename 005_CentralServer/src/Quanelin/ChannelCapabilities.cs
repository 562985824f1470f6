/*
 * Channel capability bits; the ...Flags members and Ptz are unions, so a whole group can be tested
 * with a single &.
 */
using System;

namespace Quanelin
{
    [Flags]
    public enum ChannelCapabilities : int
    { 
        None = 0x00,

        PanTilt = 0x0004,
        Zoom = 0x0008,
        Focus = 0x0010,
        AutoFocus = 0x0020,
        Iris = 0x0040,
        AutoIris = 0x0080,
        /// <summary>
        /// Enum members may name later ones, so this union includes PanTitlToPoint and
        /// ZoomToRegion, giving 0x1800FC.
        /// </summary>
        ControlPtzFlags = PanTilt | Zoom | Focus | AutoFocus | Iris | AutoIris | PanTitlToPoint | ZoomToRegion,

        OverwritePreset = 0x0100,
        AddPreset = 0x0200,
        RemovePreset = 0x0400,
        ManagePresetsFlags = OverwritePreset | AddPreset | RemovePreset,

        ActivatePreset = 0x0800,
        ManageTours = 0x1000,
        ControlTour = 0x2000,

        /// <summary>
        /// Every PTZ-related bit: 0x1800FC | 0x700 | 0x800 | 0x1000 | 0x2000 = 0x183FFC; the audio
        /// bits and DesktopInput stay out.
        /// </summary>
        Ptz = ControlPtzFlags | ManagePresetsFlags | ActivatePreset | ManageTours | ControlTour,

        InputAudio = 0x10000,
        OutputAudio = 0x20000,
        DesktopInput = 0x40000,

        PanTitlToPoint = 0x00080000, // Pan/Tilt-To-point
        ZoomToRegion = 0x00100000    // Zoom-to-region
    }
}
