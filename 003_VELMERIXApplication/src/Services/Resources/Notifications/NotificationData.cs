using System;

namespace VELMERIX.Application.Services.Resources.Notifications
{
	/// <summary>
	/// One notification as the dispatcher hands it on: what it is and which one it is.
	/// </summary>
	public class NotificationData
	{
		public NotificationData(NotificationIdentifier identifier, INotification notification)
		{
			Identifier = identifier;
			Notification = notification;
		}

		public NotificationIdentifier Identifier { get; }

		public INotification Notification { get; }

		public DateTime UpdateTime => Notification.UpdateTime;
	}
}
