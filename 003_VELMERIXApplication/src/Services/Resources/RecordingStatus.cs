/*
 * Recording states; Unknown is -1, which leaves zero as Disabled.
 */
namespace VELMERIX.Application.Services.Resources
{
    public enum RecordingStatus
    {
        Unknown = -1,
        Disabled = 0,
        Operable = 1,
        Faulty = 2
    }
}
