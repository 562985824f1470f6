using Quanelin.DomainResources.ViewPortParameters;

namespace Quanelin.DomainResources
{
    /// <summary>
    /// The view port's notification settings. The native library encodes them into the record's domain
    /// parameters; Fill does not encode them, so they are not sent: the view port keeps them.
    /// </summary>
    public unsafe partial class LayoutViewPort
    {
        NotificationSettings _notificationSettings;

        public void SetNotificationSettings(NotificationSettings settings)
        {
            _notificationSettings = settings;
        }
    }
}
