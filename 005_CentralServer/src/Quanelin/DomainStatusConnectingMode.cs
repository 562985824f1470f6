/*
 * Domain status connecting modes: Main 0, Second 1, RecordingServerList 2.
 */
namespace Quanelin
{
    public enum DomainStatusConnectingMode : int
    {
        Main = 0x00,
        Second = 0x01,
        RecordingServerList = 0x2
    }
}
