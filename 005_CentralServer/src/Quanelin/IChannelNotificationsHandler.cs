/*
 * Handler that receives each channel notification as ChannelNotificationEventArgs.
 */
namespace Quanelin
{
    public interface IChannelNotificationsHandler
    {
        void OnChannelNotification(ChannelNotificationEventArgs args);
    }
}
