/*
 * Carries the notification item just added to the service's list to ItemAdded handlers.
 */
using System;

namespace VELMERIX.Application.Services.Notifications
{
    public class NotificationItemEventArgs : EventArgs
    {
        public NotificationItemEventArgs(NotificationItem item)
        {
            Item = item;
        }

        public NotificationItem Item { get; set; }
    }
}
