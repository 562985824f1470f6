/*
 * Gives the CentralServer namespace a concrete type that inherits everything from
 * UnmanagedStopAudioHolder and adds nothing.
 */
namespace CentralServer
{
    public class StopAudioOutput : VMS.Shared.UnmanagedStopAudioHolder
    {
    }
}
