using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// Follows one collection and reports each item that comes into it (ItemAdded, also for the
	/// items it holds at Init) and each that leaves it (ItemRemoved), whatever the change was
	/// (add, remove, replace or reset).
	/// </summary>
	public class CollectionChangedHandler<T> : IDisposable
	{
		private readonly List<T> _items = new List<T>();
		private IEnumerable _collection;

		public event EventHandler<CollectionChangedHandlerEventArgs<T>> ItemAdded;

		public event EventHandler<CollectionChangedHandlerEventArgs<T>> ItemRemoved;

		public void Init(IEnumerable collection)
		{
			Detach();
			_collection = collection;
			if (_collection is INotifyCollectionChanged notify)
			{
				notify.CollectionChanged += OnCollectionChanged;
			}
			Synchronize();
		}

		public void Dispose()
		{
			Detach();
		}

		private void Detach()
		{
			if (_collection is INotifyCollectionChanged notify)
			{
				notify.CollectionChanged -= OnCollectionChanged;
			}
			_collection = null;
		}

		private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			Synchronize();
		}

		/// <summary>
		/// Compares the collection with the items known so far: a reset reports the difference
		/// as well as a single add or remove does.
		/// </summary>
		private void Synchronize()
		{
			var current = _collection == null ? new List<T>() : _collection.OfType<T>().ToList();
			foreach (var item in _items.Except(current).ToList())
			{
				_items.Remove(item);
				ItemRemoved?.Invoke(this, new CollectionChangedHandlerEventArgs<T>(item));
			}
			foreach (var item in current.Except(_items).ToList())
			{
				_items.Add(item);
				ItemAdded?.Invoke(this, new CollectionChangedHandlerEventArgs<T>(item));
			}
		}
	}

	public class CollectionChangedHandler : CollectionChangedHandler<object>
	{
	}

	public class CollectionChangedHandlerEventArgs<T> : EventArgs
	{
		public CollectionChangedHandlerEventArgs(T item)
		{
			Item = item;
		}

		public T Item { get; }
	}
}
