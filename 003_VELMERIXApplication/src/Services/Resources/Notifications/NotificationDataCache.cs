using System.Collections;
using System.Collections.Generic;

namespace VELMERIX.Application.Services.Resources.Notifications
{
	/// <summary>
	/// The latest notifications, oldest first, one for each identifier: a notification pushed
	/// again moves to the end, and when the cache is full the oldest one goes.
	/// </summary>
	public class NotificationDataCache : IEnumerable<NotificationData>
	{
		private readonly LinkedList<NotificationData> _items = new LinkedList<NotificationData>();
		private readonly Dictionary<NotificationIdentifier, LinkedListNode<NotificationData>> _nodes = new Dictionary<NotificationIdentifier, LinkedListNode<NotificationData>>();

		public NotificationDataCache(int capacity)
		{
			Capacity = capacity;
		}

		public int Capacity { get; }

		public int Count => _items.Count;

		public void Push(NotificationData data)
		{
			Remove(data);
			_nodes[data.Identifier] = _items.AddLast(data);
			while (_items.Count > Capacity)
			{
				Pop();
			}
		}

		/// <summary>
		/// Takes out the oldest notification.
		/// </summary>
		public NotificationData Pop()
		{
			var data = _items.First.Value;
			_items.RemoveFirst();
			_nodes.Remove(data.Identifier);
			return data;
		}

		public void Remove(NotificationData data)
		{
			if (_nodes.TryGetValue(data.Identifier, out var node))
			{
				_items.Remove(node);
				_nodes.Remove(data.Identifier);
			}
		}

		public void Clear()
		{
			_items.Clear();
			_nodes.Clear();
		}

		public IEnumerator<NotificationData> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
