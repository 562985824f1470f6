/*
 * Callback contract that receives an external service notification as a NotificationItem.
 */
using VELMERIX.Application.Services.Notifications;

namespace VELMERIX.Application.Services.Resources
{
    public interface IExternalServiceNotificationsHandler
    {
        void OnExternalServiceNotification(NotificationItem notification);
    }
}
