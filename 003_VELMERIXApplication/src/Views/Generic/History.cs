using System;
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Generic
{
	/// <summary>
	/// A back and forward history of at most Capacity items. Add appends an item after the
	/// current one (dropping those ahead of it) unless it is the current one; the back and forward
	/// commands move through the items and hand the one reached to Apply.
	/// </summary>
	public class History<T>
	{
		private readonly List<T> _items = new List<T>();
		private int _position = -1;

		public History(int capacity)
		{
			Capacity = capacity;
			BackCommand = new RelayCommand(p => Move(-1), p => _position > 0);
			ForwardCommand = new RelayCommand(p => Move(1), p => _position < _items.Count - 1);
		}

		public event EventHandler<T> Apply;

		public int Capacity { get; private set; }

		public ICommand BackCommand { get; private set; }

		public ICommand ForwardCommand { get; private set; }

		public void Add(T item)
		{
			if (_position >= 0 && EqualityComparer<T>.Default.Equals(_items[_position], item))
			{
				return;
			}

			_items.RemoveRange(_position + 1, _items.Count - _position - 1);
			_items.Add(item);
			if (_items.Count > Capacity)
			{
				_items.RemoveAt(0);
			}
			_position = _items.Count - 1;
		}

		private void Move(int step)
		{
			int position = _position + step;
			if (position < 0 || position >= _items.Count)
			{
				return;
			}

			_position = position;
			Apply?.Invoke(this, _items[_position]);
		}
	}
}
