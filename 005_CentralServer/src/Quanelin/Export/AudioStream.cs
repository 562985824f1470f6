/*
 * Export audio choice: Disabled is 0, or the camera's own stream at 1.
 */
using Quanelin.Localization;

namespace Quanelin.Export
{
    public enum AudioStream
    {
        [Display(120)] Disabled = 0,
        [Display(121)] CameraStream = 1,
    }
}
