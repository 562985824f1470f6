using System;
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Generic
{
	/// <summary>
	/// A back and forward history of at most capacity entries. Going back or forward raises Apply
	/// with the entry to show; adding after going back drops the entries ahead.
	/// </summary>
	public class History<T>
	{
		private readonly int _capacity;
		private readonly List<T> _items = new List<T>();
		private int _index = -1;

		public History(int capacity)
		{
			_capacity = capacity;
			BackCommand = new RelayCommand(parameter => Move(-1), parameter => _index > 0);
			ForwardCommand = new RelayCommand(parameter => Move(1), parameter => _index < _items.Count - 1);
		}

		public event EventHandler<T> Apply;

		public ICommand BackCommand { get; }

		public ICommand ForwardCommand { get; }

		/// <summary>
		/// The entry being shown again (as after Apply) is not added a second time.
		/// </summary>
		public void Add(T item)
		{
			if (_index >= 0 && EqualityComparer<T>.Default.Equals(_items[_index], item))
				return;

			_items.RemoveRange(_index + 1, _items.Count - _index - 1);
			_items.Add(item);
			if (_items.Count > _capacity)
				_items.RemoveAt(0);
			_index = _items.Count - 1;
		}

		private void Move(int step)
		{
			_index += step;
			Apply?.Invoke(this, _items[_index]);
		}
	}
}
