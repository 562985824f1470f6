/*
 * Ten server notification sound identifiers with contiguous values 100 through 109, so an integer
 * outside that range names none of them.
 */
namespace VELMERIX.Application.Services.Audio
{
    public enum GenericSound
    {
        ServerNotification1 = 100,
        ServerNotification2 = 101,
        ServerNotification3 = 102,
        ServerNotification4 = 103,
        ServerNotification5 = 104,
        ServerNotification6 = 105,
        ServerNotification7 = 106,
        ServerNotification8 = 107,
        ServerNotification9 = 108,
        ServerNotification10 = 109
    }
}
