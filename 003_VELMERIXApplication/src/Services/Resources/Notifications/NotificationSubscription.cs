/*
 * A filter that decides on notification data in a context, and a subscription that creates,
 * updates, adds next to an anchor and removes elements for that data.
 */
namespace VELMERIX.Application.Services.Resources.Notifications {
    public interface INotificationFilter {

		bool Filter(NotificationFilterContext context, NotificationData data);
	}

	public interface INotificationSubscription {

		object CreateElement(NotificationData data);

		void Reset();

		void UpdateElement(object element, NotificationData data, bool isFiltered);

		void AddElement(object element, object anchorElement);

		void RemoveElement(object element);

		void EndUpdate();
	}
}
