using System.Collections.Generic;
using System.Linq;

namespace VELMERIX.Application.Services.Resources.Notifications
{
	/// <summary>
	/// Hands the notifications of the servers to the subscriptions (notification lists), each
	/// through its filter and up to its number of shown notifications. A new subscription gets
	/// the notifications received before it later, on the domain's dispatcher (once its owner
	/// has attached its handlers).
	/// </summary>
	public class NotificationDispatcher
	{
		private readonly NotificationDataCache _cache;
		private readonly NotificationFilterContext _filterContext = new NotificationFilterContext();
		private readonly List<NotificationSubscriptionData> _subscriptions = new List<NotificationSubscriptionData>();

		public NotificationDispatcher(int capacity)
		{
			_cache = new NotificationDataCache(capacity);
		}

		public void Subscribe(INotificationSubscription subscription, INotificationFilter filter, int maxNotifications)
		{
			var data = new NotificationSubscriptionData(subscription, filter, maxNotifications);
			data.Reset(_filterContext, _cache);
			_subscriptions.Add(data);
			Domains.CurrentDomain.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(ProcessUpdates));
		}

		public void Unsubscribe(INotificationSubscription subscription)
		{
			_subscriptions.RemoveAll(x => x.Subscription == subscription);
		}

		public void Add(IEnumerable<NotificationData> notifications)
		{
			foreach (var notification in notifications)
			{
				_cache.Push(notification);
				foreach (var subscription in _subscriptions)
				{
					subscription.Add(_filterContext, notification);
				}
			}
			ProcessUpdates();
		}

		/// <summary>
		/// The relations of a server changed: filters by source decide anew over all notifications.
		/// </summary>
		internal void UpdateServerRelations(ServerRelationsDelta delta)
		{
			if (delta.IsEmpty)
			{
				return;
			}
			_filterContext.UpdateServerRelations(delta);
			ResetSubscriptions();
		}

		/// <summary>
		/// A server connection ended: its notifications go.
		/// </summary>
		internal void RemoveServer(int serverCookie)
		{
			foreach (var notification in _cache.Where(x => x.Identifier.ServerCookie == serverCookie).ToList())
			{
				_cache.Remove(notification);
			}
			_filterContext.RemoveServerRelations(serverCookie);
			ResetSubscriptions();
		}

		private void ResetSubscriptions()
		{
			foreach (var subscription in _subscriptions)
			{
				subscription.Reset(_filterContext, _cache);
			}
			ProcessUpdates();
		}

		private void ProcessUpdates()
		{
			var context = new UpdateContext();
			foreach (var subscription in _subscriptions.ToList())
			{
				subscription.GetUpdates(_filterContext, context);
			}
			context.ProcessUpdates();
		}
	}
}
