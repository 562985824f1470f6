using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Portable;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Notifications;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Application.Views.Layouts.MotionExplorer;
using VELMERIX.Application.Views.Layouts.VideoWalls;
using VELMERIX.Application.Views.Panes;
using LayoutsPaneViewModel = VELMERIX.Application.Views.Panes.LayoutsPaneViewModel;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Foregrounds
{
	/// <summary>
	/// The tabs of a frame: live, playback (layouts in playback mode), events, reports, library,
	/// video walls, motion explorer, and the plug-in pages that HttpPluginsService adds; the portable player has only
	/// its archive player. One tab is active at a time.
	/// </summary>
	public class ForegroundsViewModel : ViewModel, IDisposable
	{
		/// <summary>
		/// The panes that the tabs share, created once per frame.
		/// </summary>
		public class GenericPanesCollection
		{
			public GenericPanesCollection(ForegroundsViewModel foregrounds)
			{
				ChannelsPane = new ChannelsPaneViewModel(foregrounds);
				PlaybackChannelsPane = new PlaybackChannelsPaneViewModel(foregrounds);
				LayoutsPane = new LayoutsPaneViewModel(foregrounds);
				MapsPane = new MapsPaneViewModel(foregrounds);
				UserButtonPane = new UserButtonPaneViewModel();
			}

			public ChannelsPaneViewModel ChannelsPane { get; }

			public PlaybackChannelsPaneViewModel PlaybackChannelsPane { get; }

			public LayoutsPaneViewModel LayoutsPane { get; }

			public MapsPaneViewModel MapsPane { get; }

			public UserButtonPaneViewModel UserButtonPane { get; }
		}

		private ForegroundViewModel _active;

		public ForegroundsViewModel()
		{
			Items = new BindingCollection<ForegroundViewModel>();

			if (CurrentDomain.IsPortablePlayer)
			{
				var archivePlayer = new NativeArchivePlayerForeground(this);
				archivePlayer.Panes.Add(new NativeArchivePlayerChannelsPaneViewModel(this));
				AddForeground(archivePlayer);
				Active = Items[0];
				return;
			}

			GenericPanes = new GenericPanesCollection(this);

			Live = new LiveViewModel(this);
			Live.Panes.AddRange(new PaneViewModel[] { GenericPanes.ChannelsPane, GenericPanes.LayoutsPane, GenericPanes.MapsPane, GenericPanes.UserButtonPane });
			AddForeground(Live);

			Playback = new PlaybackViewModel(this);
			Playback.Panes.AddRange(new PaneViewModel[] { GenericPanes.PlaybackChannelsPane, GenericPanes.LayoutsPane, GenericPanes.MapsPane });
			AddForeground(Playback);

			Events = new ForegroundViewModel(this, OverlayType.Notifications)
			{
				Title = Resources.STR_NotificationsViewModel_Title,
				ToolTipTitle = Resources.STR_NotificationsViewModel_NotificationsViewModel_ToolTipTitle,
				Icon = "NotificationsIcon",
				ViewModel = new NotificationLayoutViewModel(),
				IsVisible = true
			};
			AddForeground(Events);

			AddForeground(new ReportsViewModel(this));

			Library = new ForegroundViewModel(this, OverlayType.Undefined)
			{
				Title = Resources.STR_LibraryViewModel_Title,
				ToolTipTitle = Resources.STR_LibraryViewModel_LibraryViewModel_ToolTipTitle,
				ToolTipDescription = Resources.STR_LibraryViewModel_LibraryViewModel_ToolTipDescription,
				Icon = "LibraryIcon",
				ViewModel = new LibraryLayoutViewModel(),
				IsVisible = true
			};
			AddForeground(Library);

			var videoWalls = new VideoWallsViewModel();
			VideoWalls = new ForegroundViewModel(this, OverlayType.VideoWall)
			{
				Title = Resources.STR_VideoWallsForeground_VideoWallsForeground_ToolTipTitle,
				ToolTipTitle = Resources.STR_VideoWallsForeground_VideoWallsForeground_ToolTipTitle,
				ToolTipDescription = Resources.STR_VideoWallsForeground_VideoWallsForeground_ToolTipDescription,
				Icon = "VideoWallIcon",
				ViewModel = videoWalls,
				IsVisible = true
			};
			VideoWalls.Panes.AddRange(new PaneViewModel[] { GenericPanes.ChannelsPane, GenericPanes.LayoutsPane, GenericPanes.MapsPane });
			AddForeground(VideoWalls);

			MotionExplorer = new ForegroundViewModel(this, OverlayType.SendToMotionExplorer)
			{
				Title = Resources.STR_MotionExplorerForeground_MotionExplorerForeground_ToolTipTitle,
				ToolTipTitle = Resources.STR_MotionExplorerForeground_MotionExplorerForeground_ToolTipTitle,
				ToolTipDescription = Resources.STR_MotionExplorerForeground_MotionExplorerForeground_ToolTipDescription,
				Icon = "MotionExplorerIcon",
				ViewModel = new MotionIncidentViewModel(new Layouts.MotionExplorer.ArchiveSampleProvider(), Rect.Empty),
				IsVisible = true
			};
			AddForeground(MotionExplorer);

			Active = Live;
		}

		public BindingCollection<ForegroundViewModel> Items { get; }

		/// <summary>
		/// Null in the portable player.
		/// </summary>
		public GenericPanesCollection GenericPanes { get; }

		public LiveViewModel Live { get; }

		public PlaybackViewModel Playback { get; }

		public ForegroundViewModel Events { get; }

		public ForegroundViewModel Library { get; }

		public ForegroundViewModel VideoWalls { get; }

		public ForegroundViewModel MotionExplorer { get; }

		public ForegroundViewModel Active
		{
			get { return _active; }
			set { Activate(value, null); }
		}

		public bool IsLiveOrPlaybackActive => Live != null && (Active == Live || Active == Playback);

		/// <summary>
		/// The layouts of the playback tab while it is active, else those of the live tab.
		/// </summary>
		internal IMediaViewModel Media => Playback != null && Active == Playback ? Playback.Layout : (IMediaViewModel)Live.ViewModel;

		public void AddForeground(ForegroundViewModel foreground)
		{
			Items.Add(foreground);
		}

		/// <summary>
		/// Removing the active tab activates the first one.
		/// </summary>
		public void RemoveForeground(ForegroundViewModel foreground)
		{
			Items.Remove(foreground);
			if (_active == foreground)
			{
				Active = Items.FirstOrDefault();
			}
		}

		public void ActivateLive()
		{
			Activate(Live, new MediaPopupArgs());
		}

		/// <summary>
		/// The playback tab at the given time.
		/// </summary>
		public void ActivatePlayback(DateTime time)
		{
			Activate(Playback, new MediaPopupArgs { Flags = MediaPopupFlags.Playback, Time = time });
		}

		/// <summary>
		/// The playback tab playing the track's channel from since to till, at time.
		/// </summary>
		public void ActivatePlayback(ArchiveTrack track, DateTime time, DateTime since, DateTime till)
		{
			var args = new MediaPopupArgs { Flags = MediaPopupFlags.Playback, Time = time, SinceTime = since, TillTime = till };
			Activate(Playback, args);
			Playback.Layout.PopupResource(track.Channel, args);
		}

		/// <summary>
		/// A popup goes to the playback tab while it is active, else to the live tab's layouts.
		/// </summary>
		public bool PopupResource(IResource resource, MediaPopupArgs args)
		{
			if (Playback != null && Active == Playback)
				return Playback.Layout.PopupResource(resource, args);
			return Live.Layout.PopupResource(resource, args);
		}

		/// <summary>
		/// A pane's item goes to the tab in front when it takes objects (the video walls tab: its
		/// shown screen), else to the layouts of the live or playback tab.
		/// </summary>
		public void PopupObject(object item)
		{
			if (Active?.ViewModel is IPopupSelectedObject target)
				target.PopupObject(item, new MediaPopupArgs());
			else
				Media.PopupObject(item, new MediaPopupArgs());
		}

		/// <summary>
		/// The motion explorer tab on the channel's default track at the current time.
		/// </summary>
		public void SendToMotionExplorer(Channel channel)
		{
			ArchiveTrack track = channel.ArchiveTracks.GetDefault(ArchiveTrackCollection.GetDefaultOptions.PreferPrimary);
			if (track == null)
				return;

			DateTime now = DateTime.UtcNow;
			((MotionIncidentViewModel)MotionExplorer.ViewModel).SetInterval(track, new MotionInterval(now, now));
			Active = MotionExplorer;
		}

		public void ActivateNotification(NotificationItem notification)
		{
			Active = Events;
			((NotificationLayoutViewModel)Events.ViewModel).ActivateNotification(notification);
		}

		public void EnableToastNotificationsToggle(bool enable)
		{
			((NotificationLayoutViewModel)Events.ViewModel).IsToastNotificationsToggleEnabled = enable;
		}

		public void Dispose()
		{
			foreach (ForegroundViewModel foreground in Items.ToList())
			{
				foreground.Dispose();
			}

			Items.Clear();
		}

		private void Activate(ForegroundViewModel foreground, object parameters)
		{
			ForegroundViewModel previous = _active;
			if (previous != foreground)
			{
				_active = foreground;
				previous?.Deactivate();
				RaisePropertyChanged(nameof(Active));
			}

			foreground?.Activate(parameters);
		}
	}
}
