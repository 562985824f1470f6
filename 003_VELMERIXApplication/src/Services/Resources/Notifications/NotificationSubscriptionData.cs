/*
 * Keeps, for one subscription, the bounded set of notifications shown in the UI, and turns
 * incoming notifications into UI operations recorded in an UpdateContext. Add and Reset feed a
 * filtered pending cache; GetUpdates drains it, updating elements already shown, creating new ones
 * and trimming the oldest past the maximum. Shown elements are indexed by identifier and also held
 * in buckets ordered by time, so a new element is inserted before the next newer one and the
 * oldest is easy to find. Changes for shown elements not drained from pending are replayed
 * afterwards as updates or removals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Domains;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Services.Resources.Notifications
{
	internal class NotificationSubscriptionData
	{
		/// <summary>
		/// Read once per process; a registry value above 0 makes leftover extra notifications
		/// remove their element instead of updating it.
		/// </summary>
		private static readonly bool EnableAutoRemoveMode = CurrentDomain.Registry.ReadInteger("NotificationSubscription::EnableAutoRemoveMode", 0) > 0;

		private readonly INotificationFilter _filter;
		private readonly int _maxNotifications;
		private readonly NotificationDataCache _pendingNotifications;
		private bool _pendingResetNotifications;

		private readonly Dictionary<NotificationIdentifier, ElementData> _uiElements = new Dictionary<NotificationIdentifier, ElementData>();
		private readonly SortedSet<ElementsBucket> _uiElementBuckets = new SortedSet<ElementsBucket>(ElementsBucketComparer.Instance);
		private readonly Dictionary<NotificationIdentifier, ExtraNotificationData> _extraUpdateNotifications = new Dictionary<NotificationIdentifier, ExtraNotificationData>();

		public NotificationSubscriptionData(INotificationSubscription subscription, INotificationFilter filter, int maxNotifications)
		{
			Subscription = subscription;

			_filter = filter;
			_maxNotifications = maxNotifications;
			// The pending cache holds three times the display maximum, so a max of 50 allows 150
			// between GetUpdates calls.
			_pendingNotifications = new NotificationDataCache(_maxNotifications * 3);
		}

		public INotificationSubscription Subscription { get; }

		public void Reset(NotificationFilterContext filterContext, NotificationDataCache cache)
		{
			var filteredCache = new List<NotificationData>();

			// Takes at most Capacity passing items in reverse enumeration order, then pushes them
			// back below in the original order.
			foreach (var notification in cache.Reverse())
			{
				if (_filter.Filter(filterContext, notification))
				{
					filteredCache.Add(notification);

					if (filteredCache.Count == _pendingNotifications.Capacity)
						break;
				}
			}

			// All tracked elements are discarded, so the next GetUpdates must first tell the UI to
			// clear.
			_pendingResetNotifications = true;
			_uiElements.Clear();
			_uiElementBuckets.Clear();
			_pendingNotifications.Clear();
			_extraUpdateNotifications.Clear();

			foreach (var notification in filteredCache.AsEnumerable().Reverse())
				_pendingNotifications.Push(notification);
		}

		public void Add(NotificationFilterContext filterContext, NotificationData data)
		{
			var isFiltered = _filter.Filter(filterContext, data);

			// A notification that no longer passes the filter leaves pending so a stale version
			// isn't created.
			if (isFiltered)
				_pendingNotifications.Push(data);
			else
				_pendingNotifications.Remove(data);

			// Only shown elements get an extra entry, and it is overwritten, so only the latest
			// per identifier remains.
			if (_uiElements.ContainsKey(data.Identifier))
				_extraUpdateNotifications[data.Identifier] = new ExtraNotificationData(data, isFiltered);
		}

		public void GetUpdates(NotificationFilterContext filterContext, UpdateContext context)
		{
			if (_pendingResetNotifications)
			{
				context.ClearElements(Subscription);
				_pendingResetNotifications = false;
			}

			if (_pendingNotifications.Count == 0 && _extraUpdateNotifications.Count == 0)
				return;

			// Pending can exceed the display maximum; the excess is popped and discarded so at
			// most _maxNotifications are processed.
			while (_pendingNotifications.Count > _maxNotifications)
				_pendingNotifications.Pop();

			while (_pendingNotifications.Count > 0)
			{
				var notification = _pendingNotifications.Pop();

				// Processing this pending item already updates or creates the element, so its
				// extra entry is redundant.
				_extraUpdateNotifications.Remove(notification.Identifier);

				ProcessPendingNotification(context, notification);
			}

			foreach (var extraNotification in _extraUpdateNotifications.Values)
			{
				var element = _uiElements.TryGetOrNull(extraNotification.Notification.Identifier);

				// The element may have been trimmed by RemoveExcessElements earlier in this call.
				if (element == null)
					continue;

				if (EnableAutoRemoveMode)
					RemoveElement(context, element);
				else
					context.UpdateElement(Subscription, element.Element, extraNotification.Notification, extraNotification.IsFiltered);
			}

			_extraUpdateNotifications.Clear();
		}

		private bool TryUpdateElement(UpdateContext context, NotificationData notification)
		{
			var element = _uiElements.TryGetOrNull(notification.Identifier);

			if (element == null)
				return false;

			context.UpdateElement(Subscription, element.Element, notification, true);

			return true;
		}

		/// <summary>
		/// Buckets compare by UpdateTime only, so the probe finds an existing bucket with the same
		/// time; otherwise the probe itself is added and returned.
		/// </summary>
		private ElementsBucket GetOrCreateUiElementBucket(DateTime time)
		{
			var findBucket = new ElementsBucket(time);

			if (_uiElementBuckets.TryGetValue(findBucket, out var bucket))
				return bucket;

			_uiElementBuckets.Add(findBucket);

			return findBucket;
		}

		/// <summary>
		/// Finds the next newer element: the next one in the same bucket, else the first of the
		/// earliest later bucket. For buckets 10:00 [a, b] and 10:05 [c], the next of b is c and
		/// the next of c is null.
		/// </summary>
		private ElementData GetNextElement(ElementData data)
		{
			if (data.Node.Next != null)
				return data.Node.Next.Value;

			// Stops here because AddTicks(1) below would overflow past DateTime.MaxValue.
			if (data.UpdateTime == DateTime.MaxValue)
				return null;

			if (_uiElementBuckets.Max.UpdateTime <= data.UpdateTime)
				return null;

			var bucket = _uiElementBuckets.GetViewBetween(new ElementsBucket(data.UpdateTime.AddTicks(1)), new ElementsBucket(DateTime.MaxValue)).Min;

			if (bucket == null)
				return null;

			return bucket.Elements.First.Value;
		}

		private bool CreateElement(UpdateContext context, NotificationData notification)
		{
			// When full, a notification older than the oldest shown one is skipped. An equal or
			// newer one is added, and the oldest is trimmed afterwards.
			if (_uiElements.Count == _maxNotifications && notification.UpdateTime < _uiElementBuckets.Min.UpdateTime)
				return false;

			var bucket = GetOrCreateUiElementBucket(notification.UpdateTime);

			var uiElement = Subscription.CreateElement(notification);
			var element = new ElementData(notification, uiElement);

			// Appending keeps elements with the same time in arrival order; the stored node makes
			// later removal direct.
			element.Node = bucket.Elements.AddLast(element);

			_uiElements[element.Identifier] = element;

			var nextElement = GetNextElement(element);

			// The anchor is the next newer element, or null when the new element is the newest.
			context.AddElement(Subscription, element.Element, nextElement?.Element);

			return true;
		}

		private void RemoveExcessElements(UpdateContext context)
		{
			// Drops the first element of the oldest bucket until the count fits.
			while (_uiElements.Count > _maxNotifications)
				RemoveElement(context, _uiElementBuckets.Min.Elements.First.Value);
		}

		/// <summary>
		/// Takes a shown element out of its bucket (an emptied bucket goes) and of the UI.
		/// </summary>
		private void RemoveElement(UpdateContext context, ElementData element)
		{
			// The element's bucket already exists, so this only looks it up by time.
			var bucket = GetOrCreateUiElementBucket(element.UpdateTime);

			bucket.Elements.Remove(element.Node);

			// Empty buckets are dropped so Min, Max and GetNextElement see only buckets that hold
			// elements.
			if (bucket.Elements.Count == 0)
				_uiElementBuckets.Remove(bucket);

			_uiElements.Remove(element.Identifier);

			context.RemoveElement(Subscription, element.Element);
		}

		private void ProcessPendingNotification(UpdateContext context, NotificationData notification)
		{
			if (TryUpdateElement(context, notification))
				return;

			if (!CreateElement(context, notification))
				return;

			RemoveExcessElements(context);
		}

		/// <summary>
		/// Identifier and UpdateTime come from the notification captured at creation; in-place
		/// updates don't change them, so the bucket position keeps the original time.
		/// </summary>
		private class ElementData
		{
			private readonly NotificationData _notificationData;

			public ElementData(NotificationData notificationData, object element)
			{
				_notificationData = notificationData;

				Element = element;
			}

			public NotificationIdentifier Identifier => _notificationData.Identifier;
			public DateTime UpdateTime => _notificationData.UpdateTime;

			public object Element { get; }

			public LinkedListNode<ElementData> Node { get; set; }
		}

		private class ElementsBucket
		{
			public LinkedList<ElementData> Elements { get; } = new LinkedList<ElementData>();

			public ElementsBucket(DateTime updateTime)
			{
				UpdateTime = updateTime;
			}

			public DateTime UpdateTime { get; }
		}

		private class ElementsBucketComparer : IComparer<ElementsBucket>
		{
			public static ElementsBucketComparer Instance { get; } = new ElementsBucketComparer();

			/// <summary>
			/// Rejects nulls and orders by UpdateTime alone, so two buckets with the same time
			/// count as one in the SortedSet.
			/// </summary>
			public int Compare(ElementsBucket x, ElementsBucket y)
			{
				if (x == null || y == null)
					throw new ArgumentException();

				if (x == y)
					return 0;

				return x.UpdateTime.CompareTo(y.UpdateTime);
			}
		}

		/// <summary>
		/// Latest data for a shown element, plus whether it passed the filter.
		/// </summary>
		private class ExtraNotificationData
		{
			public ExtraNotificationData(NotificationData notification, bool isFiltered)
			{
				Notification = notification;
				IsFiltered = isFiltered;
			}

			public NotificationData Notification { get; }
			public bool IsFiltered { get; }
		}
	}
}
