/*
 * Channel states; Unknown is 0, the default for an unset value.
 */
namespace Quanelin
{
    public enum ChannelStatus
    {
        Unknown = 0,
        Online = 1,
        Offline = 2,
        Passive = 3,
    }
}
