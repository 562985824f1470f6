using VELMERIX.Common;

namespace VELMERIX.Application.Services.Notifications.ToastNotifications
{
	/// <summary>
	/// What one toast shows, and the notification it stands for (handed to the click action).
	/// </summary>
	public class ToastNotificationContent
	{
		public string Title { get; set; }

		public string Message { get; set; }

		public SeverityLevel Severity { get; set; }

		public NotificationItem AlertsNotification { get; set; }
	}
}
