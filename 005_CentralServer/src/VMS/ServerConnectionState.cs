/*
 * Connection states 0 to 4, from Stopped through Disconnected; Stopped is 0, the default.
 */
namespace VMS
{
    public enum ServerConnectionState
    {
        Stopped = 0x00,
        Connecting = 0x01,
        Connected = 0x02,
        Authorized = 0x03,
        Disconnected = 0x04,
    }
}
