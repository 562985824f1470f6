/*
 * Handler called with the args of a channel capabilities change.
 */
namespace Quanelin
{
    public interface IChannelCapabilitiesChangedHandler
    {
        void OnChannelCapabilitiesChanged(ChannelCapabilitiesChangedEventArgs args);
    }
}
