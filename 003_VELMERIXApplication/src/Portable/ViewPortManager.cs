/*
 * Chooses which viewport in a shared collection receives a new item. GetNextViewPort prefers the
 * first unlocked empty viewport. Otherwise it rotates through unlocked viewports, starting after
 * the last pick held in _index. A Reset of the collection sets _index back to -1.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace VELMERIX.Application.Portable
{
	internal class ViewPortManager
	{
		private readonly ObservableCollection<ViewPortViewModel> _source;
		private int _index = -1;

		public ViewPortManager(ObservableCollection<ViewPortViewModel> source)
		{
			_source = source;
			_source.CollectionChanged += _source_CollectionChanged;
		}

		private void _source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Reset)
				_index = -1;
		}

		public ViewPortViewModel GetViewPort(object item)
		{
			// Returns the first viewport whose Source equals item under ==, or null.
			return _source.FirstOrDefault(viewPortViewModel => viewPortViewModel.Source == item);
		}

		public ViewPortViewModel GetNextViewPort()
		{
			for (var i = 0; i < _source.Count; i++)
			{
				var viewPort = _source[i];
				if (!viewPort.IsLocked && viewPort.IsEmpty)
				{
					_index = i;
					return viewPort;
				}
			}
			
			// For example, with four viewports, none empty, and a last pick of 1, the search tries
			// 2 and 3, then wraps to 0 and 1. When every viewport is locked it returns null.
			for (var i = _index + 1; i < _source.Count; i++)
			{
				var viewPort = _source[i];
				if (!viewPort.IsLocked)
				{
					_index = i;
					return viewPort;
				}
			}

			for (var i = 0; i < _index + 1; i++)
			{
				var viewPort = _source[i];
				if (!viewPort.IsLocked)
				{
					_index = i;
					return viewPort;
				}
			}

			return null;
		}
	}
}
