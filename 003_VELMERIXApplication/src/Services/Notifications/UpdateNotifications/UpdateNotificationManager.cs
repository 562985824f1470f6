/*
 * Turns upgrade offers from the domain's ResourcesService into Information system items added to
 * the notification service. Initialize subscribes and Terminate unsubscribes, so the two calls
 * pair up. IsEnabled starts false, so offers are ignored until it is set.
 */
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Notifications.UpdateNotifications
{
    /// <summary>
    /// Notifies the newer client a server offers, while IsEnabled.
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

        /// <summary>
        /// Offers that arrive while this is false are dropped, not kept for later.
        /// </summary>
        public bool IsEnabled { get; set; }

        public void Initialize()
        {
            // Calling this twice subscribes twice, so each offer would be added twice.
            _domain.ResolveService<ResourcesService>().UpgradeOffered += OnUpgradeOffered;
        }

        public void Terminate()
        {
            _domain.ResolveService<ResourcesService>().UpgradeOffered -= OnUpgradeOffered;
        }

        private void OnUpgradeOffered(object sender, ServerUpgradeOfferedEventArgs e)
        {
            if (IsEnabled)
            {
                _notificationService.AddItem(new NotificationItem(NotificationItemType.System, SeverityLevel.Information, string.Format(Properties.Resources.STR_UpdateAvailableMessageFormat, e.UpgradeData.PackageVersion, e.UpgradeData.PackageUrl)));
            }
        }
    }
}
