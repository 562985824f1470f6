/*
 * Motion detection states; Unknown is -1, so Disabled stays at zero.
 */
namespace VELMERIX.Application.Services.Resources
{
    public enum MotionDetectionStatus
    {
        Unknown = -1,
        Disabled = 0,
        Still = 1,
        Motion = 2,
    }
}
