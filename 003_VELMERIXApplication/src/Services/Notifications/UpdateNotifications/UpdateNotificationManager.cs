using VELMERIX.Application.Domains;

namespace VELMERIX.Application.Services.Notifications.UpdateNotifications
{
    /// <summary>
    /// Offers a newer client (UpdateAvailableView) when one is announced, while IsEnabled. The
    /// announcement comes from the servers' connection layer; in this tree no server reports a
    /// client version, so nothing is offered.
    /// </summary>
    public class UpdateNotificationManager
    {
        private readonly NotificationService _notificationService;
        private readonly Domain _domain;

        public UpdateNotificationManager(NotificationService notificationService, Domain domain)
        {
            _notificationService = notificationService;
            _domain = domain;
        }

        public bool IsEnabled { get; set; }

        public void Initialize()
        {
        }

        public void Terminate()
        {
        }
    }
}
