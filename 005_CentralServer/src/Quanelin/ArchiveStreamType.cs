/*
 * Archive stream kinds; the values aren't in declaration order, and no member uses 4.
 */
namespace Quanelin
{
    public enum ArchiveStreamType
    {
        Video = 1,
        Audio = 2,
        Motion = 3,
        ExternalData = 6,
        Vca = 5,
        Alert = 7,
        ScheduledRecording = 8
    }
}
