/*
 * View model for a video-wall viewport that shows a control panel resource. When live video is
 * enabled, it asks the resource's server domain to create a control panel client, registering
 * itself as the event handler, and builds an items updater for the same resource. Updates from the
 * client are queued onto the dispatcher and passed to the updater. When the updater signals a
 * change, the view model raises property-changed for the four layout properties. When live video
 * is disabled, neither object is created, and the getters that read the updater cannot be used.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	public class ControlPanelViewPortViewModel : ResourceViewPortViewModel, Quanelin.IControlPanelEventHandler
	{
		private bool _selected, _disposed;
		private readonly Quanelin.ControlPanel _controlPanelClient;
		private readonly ControlPanelItemsUpdater _controlPanelItemsUpdater;

		public Services.Resources.ControlPanel ControlPanel { get; private set; }
		public ObservableCollection<ControlPanel.Common.ViewItems.ViewItemBase> ControlPanelViewItems
		{
			get
			{
				return _controlPanelItemsUpdater.ControlPanelViewItems;
			}
		}
		public ControlPanel.Common.ControlPanelModeType ControlPanelMode
		{
			get
			{
				return _controlPanelItemsUpdater.ControlPanelMode;
			}
		}
		public int ControlPanelTilesGridWidth
		{
			get
			{
				return _controlPanelItemsUpdater.ControlPanelTilesGridWidth;
			}
		}
		public int ControlPanelTilesGridHeight
		{
			get
			{
				return _controlPanelItemsUpdater.ControlPanelTilesGridHeight;
			}
		}
		public bool ControlPanelShouldKeepTilesAspectRatio
		{
			get
			{
				return _controlPanelItemsUpdater.ControlPanelShouldKeepTilesAspectRatio;
			}
		}
		public bool IsVideoWallLiveVideoEnabled { get; set; }
		public ICommand SelectCommand { get; private set; }

		public bool Selected
		{
			get { return _selected; }
			set
			{
				if (SetProperty(ref _selected, value))
					IsSelected = value;
			}
		}

		/// <summary>
		/// The values are applied through Dispatcher.BeginInvoke, so the ObservableCollection and
		/// the layout values change on the dispatcher thread. The call returns without waiting for
		/// the update to finish.
		/// </summary>
		public void OnUpdateReceived(Quanelin.ControlPanelUpdateArgs args)
		{
			CurrentDomain.Dispatcher.BeginInvoke(new Action(() => { _controlPanelItemsUpdater.UpdateItemsValues(args.Values); }));
		}

		public ControlPanelViewPortViewModel(Services.Resources.ControlPanel controlPanel, bool isVideoWallLiveVideoEnabled)
			: base(controlPanel)
		{
			ControlPanel = controlPanel;

			IsVideoWallLiveVideoEnabled = isVideoWallLiveVideoEnabled;
			if (!IsVideoWallLiveVideoEnabled)
				return;

			// The identifier selects the panel on the server. Passing this is what routes
			// OnUpdateReceived calls to this instance.
			_controlPanelClient = controlPanel.Server.Domain.CreateControlPanel(controlPanel.Identifier, this);
			_controlPanelItemsUpdater = new ControlPanelItemsUpdater(controlPanel);
			_controlPanelItemsUpdater.ControlPanelUpdated += OnControlPanelUpdated;

			SelectCommand = new RelayCommand(ExecuteSelectCommand, CanExecuteSelectCommand);
		}

		/// <summary>
		/// Both fields are null when live video was disabled, hence the null checks. The event is
		/// unsubscribed before the updater is disposed, and _disposed keeps a second call from
		/// repeating this.
		/// </summary>
		protected override void Disposing()
		{
			if (!_disposed)
			{
				if (_controlPanelItemsUpdater != null)
					_controlPanelItemsUpdater.ControlPanelUpdated -= OnControlPanelUpdated;

				_controlPanelItemsUpdater?.Dispose();
				_controlPanelClient?.Dispose();

				_disposed = true;
			}
		}

		private bool CanExecuteSelectCommand(object args) => true;
		private void ExecuteSelectCommand(object args) => IsSelected = true;

		/// <summary>
		/// Only the four layout properties are refreshed here. ControlPanelViewItems is not
		/// included.
		/// </summary>
		private void OnControlPanelUpdated(object sender, EventArgs e)
		{
			RaisePropertyChanged("ControlPanelMode");
			RaisePropertyChanged("ControlPanelTilesGridWidth");
			RaisePropertyChanged("ControlPanelTilesGridHeight");
			RaisePropertyChanged("ControlPanelShouldKeepTilesAspectRatio");
		}
	}
}
