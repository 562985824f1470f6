/*
 * Queues reset, update, add and remove operations for notification subscriptions and replays them
 * later. ProcessUpdates runs each operation in recorded order, then calls EndUpdate once for each
 * subscription touched. Split cuts the queue into consecutive contexts of at most chunkSize
 * operations; 7 operations with chunkSize 3 give chunks of 3, 3 and 1.
 */
using System.Collections.Generic;

namespace VELMERIX.Application.Services.Resources.Notifications
{
	public class UpdateContext
	{
		public UpdateContext()
		{
		}

		public int Count => _updates.Count;

		public void ClearElements(INotificationSubscription subscription)
		{
			_updates.Add(new UpdateData(UpdateAction.Reset, subscription));
		}

		public void UpdateElement(INotificationSubscription subscription, object element, NotificationData data, bool isFiltered = true)
		{
			_updates.Add(new UpdateData(UpdateAction.Update, subscription, element, data)
				{
					IsFiltered = isFiltered
				});
		}

		public void AddElement(INotificationSubscription subscription, object element, object anchorElement)
		{
			var updateData = new UpdateData(UpdateAction.Add, subscription, element)
			{
				AnchorElement = anchorElement
			};

			_updates.Add(updateData);
		}

		public void RemoveElement(INotificationSubscription subscription, object element)
		{
			_updates.Add(new UpdateData(UpdateAction.Remove, subscription, element));
		}

		public void ProcessUpdates()
		{
			var subs = new HashSet<INotificationSubscription>();

			// Recorded order is kept, so a reset queued before adds clears the UI first.
			foreach (var udpate in _updates)
			{
				udpate.Process();

				subs.Add(udpate.Subscription);
			}

			// The HashSet removes duplicates, so each subscription ends once, after all its
			// operations.
			foreach (var sub in subs)
				sub.EndUpdate();
		}

		/// <summary>
		/// chunkSize must be positive. A subscription spread over several chunks gets EndUpdate
		/// from each chunk's ProcessUpdates.
		/// </summary>
		public List<UpdateContext> Split(int chunkSize)
		{
			var updates = new List<UpdateContext>();

			for (var i = 0; i < _updates.Count; i += chunkSize)
			{
				var contxt = new UpdateContext()
				{
					_updates = _updates.GetRange(i, System.Math.Min(chunkSize, _updates.Count - i))
				};

				updates.Add(contxt);
			}

			return updates;
		}

		/// <summary>
		/// Not readonly because Split assigns each chunk's range through an object initializer.
		/// </summary>
		private List<UpdateData> _updates = new List<UpdateData>();

		private enum UpdateAction
		{
			Reset,
			Update,
			Add,
			Remove
		}

		private class UpdateData
		{
			private readonly UpdateAction _action;
			private readonly object _element;
			private readonly NotificationData _data;

			public UpdateData(UpdateAction action, INotificationSubscription subscription, object element = null, NotificationData data = null)
			{
				_action = action;

				Subscription = subscription;
				_element = element;
				_data = data;
			}

			public INotificationSubscription Subscription { get; private set; }
			public bool IsFiltered { get; set; }

			public object AnchorElement { get; set; }

			public void Process()
			{
				switch (_action)
				{
					case UpdateAction.Reset:
						Subscription.Reset();
						break;
					case UpdateAction.Update:
						Subscription.UpdateElement(_element, _data, IsFiltered);
						break;
					case UpdateAction.Add:
						Subscription.AddElement(_element, AnchorElement);
						break;
					case UpdateAction.Remove:
						Subscription.RemoveElement(_element);
						break;
				}
			}
		}
	}
}
