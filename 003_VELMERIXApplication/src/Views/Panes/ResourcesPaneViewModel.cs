using System;
using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Panes
{
	/// <summary>
	/// A pane over the servers' resources (channels, playback channels, maps): it reads them
	/// from the resources service and hands what the user opens to the frame's foregrounds.
	/// </summary>
	public abstract class ResourcesPaneViewModel : PaneViewModel
	{
		protected ResourcesPaneViewModel(ForegroundsViewModel foregrounds, OverlayType type, Guid purpose)
			: base(type, purpose)
		{
			Foregrounds = foregrounds;
			PopupItemCommand = new RelayCommand(OnPopupItem, CanPopupItem);
		}

		public ForegroundsViewModel Foregrounds { get; }

		/// <summary>
		/// Opens a node's item (a double click): a channel, track or map goes into a tile of the
		/// layouts of the tab in front (the playback tab's while it is in front, so it plays there),
		/// or onto the screen the video walls tab shows.
		/// </summary>
		public ICommand PopupItemCommand { get; }

		/// <summary>
		/// A server or a folder opens nothing (a double click expands it).
		/// </summary>
		private static bool CanPopupItem(object item)
		{
			return !(item is Server || item is VisualGroup);
		}

		private void OnPopupItem(object item)
		{
			Foregrounds.PopupObject(item);
		}
	}
}
