using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using Quanelin.Serialization;
using Garvanex.Maps;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Playback;
using VELMERIX.Application.Views.Layouts.ToolBars;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Layouts {
    /// <summary>
    /// Flags type; KeepSequence is 1, None is 0.
    /// </summary>
    [Flags]
    public enum ActivateLayoutFlags {
		None = 0,
		KeepSequence = 1
    }

	/// <summary>
	/// The layouts of the live or the playback tab: the tiles of the active Layout (each shows a resource of the
	/// resources service), the selected and the maximized tile, a running layout sequence, and
	/// the popup cycles through which resources and layouts are put into tiles. Live or playback
	/// is its Mode; in playback the tiles play their tracks in the layout's Player.
	/// </summary>
	public class LayoutViewModel : ViewModel, IMediaViewModel, ILayoutSource, ILayoutViewModel, IDisposable
	{
		private readonly Timer _sequenceTimer = new Timer { AutoReset = false };
		private readonly LiveSequenceViewToolBar _sequenceToolBar;
		private Layout _activeLayout;
		private LayoutViewModelMode _mode;
		private ViewPortContainerViewModel _selectedViewPort;
		private ViewPortContainerViewModel _maximizedViewPort;
		private LayoutSequence _sequence;
		private int _sequenceIndex;
		private bool _isSequenceRunning;
		private int _popupIndex;
		private bool _popupIndexCycleCompleted;

		public LayoutViewModel()
		{
			ViewPorts = new BindingCollection<ViewPortContainerViewModel>();
			Player = new PlayerViewModel(this);
			_sequenceTimer.Elapsed += OnSequenceTimerElapsed;
			_sequenceToolBar = new LiveSequenceViewToolBar(this);
			ViewPortSelectionManager.SelectedViewPortChanged += OnSelectedViewPortChanged;
		}

		public event EventHandler IsSequenceRunningChanged;

		public BindingCollection<ViewPortContainerViewModel> ViewPorts { get; }

		public PlayerViewModel Player { get; }

		/// <summary>
		/// The layout whose tiles are shown; its ViewPorts give each tile's place.
		/// </summary>
		public Layout ActiveLayout
		{
			get { return _activeLayout; }
			private set { SetProperty(ref _activeLayout, value); }
		}

		public LayoutViewModelMode Mode
		{
			get { return _mode; }
			set { SetProperty(ref _mode, value); }
		}

		public ViewPortContainerViewModel SelectedViewPort
		{
			get { return _selectedViewPort; }
			set
			{
				// The same tile is selected again where the process-wide selection lost it, or where it
				// took a resource since (a popup into the selected empty tile).
				if (_selectedViewPort == value && (value == null || value.Selected && ViewPortSelectionManager.SelectedViewPort == (value.ViewModel.IsEmpty ? null : value.ViewModel)))
					return;

				if (_selectedViewPort != null)
					_selectedViewPort.Selected = false;
				_selectedViewPort = value;
				if (_selectedViewPort != null)
					_selectedViewPort.Selected = true;
				// The process-wide selection holds the tile's view model while it shows something.
				ViewPortSelectionManager.SelectedViewPort = value != null && !value.ViewModel.IsEmpty ? value.ViewModel : null;
				RaisePropertyChanged(nameof(SelectedViewPort));
			}
		}

		public ViewPortContainerViewModel MaximizedViewPort
		{
			get { return _maximizedViewPort; }
			private set { SetProperty(ref _maximizedViewPort, value); }
		}

		public LayoutSequence Sequence => _sequence;

		/// <summary>
		/// The controls (pause, previous, next) of the sequence that runs, or is paused, in live; null otherwise.
		/// </summary>
		public LiveSequenceViewToolBar SequenceToolBar => _sequence != null && Mode == LayoutViewModelMode.Live ? _sequenceToolBar : null;

		public bool IsSequenceRunning
		{
			get { return _isSequenceRunning; }
			private set
			{
				if (_isSequenceRunning == value)
					return;
				_isSequenceRunning = value;
				RaisePropertyChanged(nameof(IsSequenceRunning));
				IsSequenceRunningChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool WasLayoutPopup { get; private set; }

		private static ResourcesService Resources => CurrentDomain.ResolveService<ResourcesService>();

		public bool ActivateLayout(Layout layout)
		{
			return ActivateLayout(layout, ActivateLayoutFlags.None);
		}

		/// <summary>
		/// Replaces the tiles by those of the layout, each showing the resource its source names.
		/// Without KeepSequence a running sequence stops.
		/// </summary>
		public bool ActivateLayout(Layout layout, ActivateLayoutFlags flags)
		{
			if (layout == null)
				return false;

			if ((flags & ActivateLayoutFlags.KeepSequence) == 0)
				StopSequence();

			ReleaseViewPorts();
			ActiveLayout = layout;

			int count = Math.Max(layout.ViewPorts.Length, 1);
			for (int i = 0; i < count; i++)
			{
				var container = new ViewPortContainerViewModel(this);
				if (i < layout.ViewPorts.Length)
					container.Place = layout.ViewPorts[i];
				ViewPorts.Add(container);
				if (i < layout.Sources.Length)
					SetSource(container, layout.Sources[i]);
			}

			_popupIndex = 0;
			_popupIndexCycleCompleted = false;
			SelectedViewPort = ViewPorts.FirstOrDefault();
			return true;
		}

		public bool SetViewPort(int index, ViewPortData data)
		{
			if (index < 0 || index >= ViewPorts.Count || data == null)
				return false;

			SetSource(ViewPorts[index], data);
			return true;
		}

		public bool ActivateLayoutSequence(LayoutSequence sequence)
		{
			if (sequence == null || sequence.Layouts.Count == 0)
				return false;

			StopSequence();
			_sequence = sequence;
			_sequenceIndex = 0;
			RaisePropertyChanged(nameof(Sequence));
			RaisePropertyChanged(nameof(SequenceToolBar));
			ActivateSequenceItem();
			return true;
		}

		/// <summary>
		/// A running sequence that was saved again goes on as saved.
		/// </summary>
		public bool CheckExecutedLayoutSequence(LayoutSequence sequence)
		{
			if (_sequence == null || sequence == null
				|| _sequence.Identifier != sequence.Identifier || _sequence.ServerIdentifier != sequence.ServerIdentifier)
				return false;

			ActivateLayoutSequence(sequence);
			return true;
		}

		/// <summary>
		/// Shows the layout in playback: the player plays from first to last, at current.
		/// </summary>
		public void ActivatePlaybackLayout(Layout layout, DateTime current, DateTime first, DateTime last, int maximizedViewPortIndex = -1)
		{
			Mode = LayoutViewModelMode.Playback;
			if (!ActivateLayout(layout))
				return;

			Player.Initialize(first, last, current);
			if (maximizedViewPortIndex >= 0 && maximizedViewPortIndex < ViewPorts.Count)
				ToggleViewPortMaximization(ViewPorts[maximizedViewPortIndex]);
		}

		/// <summary>
		/// Pausing keeps the sequence at its layout; resuming goes on from there.
		/// </summary>
		public void PauseSequence(bool pause)
		{
			if (_sequence == null)
				return;

			if (pause)
			{
				_sequenceTimer.Stop();
				IsSequenceRunning = false;
			}
			else
			{
				StartSequenceTimer();
			}
		}

		public void ActivatePrevSequenceItem()
		{
			if (_sequence == null || _sequence.Layouts.Count == 0)
				return;

			_sequenceIndex = (_sequenceIndex + _sequence.Layouts.Count - 1) % _sequence.Layouts.Count;
			ActivateSequenceItem();
		}

		public void ActivateNextSequenceItem()
		{
			if (_sequence == null || _sequence.Layouts.Count == 0)
				return;

			_sequenceIndex = (_sequenceIndex + 1) % _sequence.Layouts.Count;
			ActivateSequenceItem();
		}

		public bool IsLiveModeActive()
		{
			return Mode == LayoutViewModelMode.Live;
		}

		public bool PopupLayout(Layout layout)
		{
			if (!ActivateLayout(layout))
				return false;

			WasLayoutPopup = true;
			return true;
		}

		public void ResetPopupLayoutCycle()
		{
			WasLayoutPopup = false;
		}

		public void PopupObject(object item, MediaPopupArgs args)
		{
			if (item is Layout layout)
				ActivateLayout(layout);
			else if (item is LayoutSequence sequence)
				ActivateLayoutSequence(sequence);
			else if (item is IResource resource)
				PopupResource(resource, args ?? MediaPopupArgs.Empty);
			else if (item is ArchiveTrack track && PopupResource(track.Channel, args ?? MediaPopupArgs.Empty)
				&& SelectedViewPort.ViewModel is MultiPlaybackViewModel tile && tile.Track != track)
				SelectedViewPort.ViewModel = new MultiPlaybackViewModel(SelectedViewPort, Player, track.Channel, track, MultiPlaybackViewModelCreationModes.OmitAutoTrackSelection);
		}

		/// <summary>
		/// Shows the resource in a tile: the one that shows it already, else the first empty one,
		/// else the next tile of the popup index cycle. Locked tiles keep what they show. In
		/// playback the player goes to the args' time (and interval); a live tile goes to the
		/// args' preset, and replaces the tile's instant playback of the channel. An instant clip
		/// without interval starts the settings' offset before the time and lasts their duration.
		/// </summary>
		public bool PopupResource(IResource resource, MediaPopupArgs args)
		{
			if (resource == null)
				return false;

			// A recorded popup over live plays the channel's track in a tile of its own.
			var track = args != null && (args.Flags & MediaPopupFlags.Playback) != 0 && Mode == LayoutViewModelMode.Live
				? (resource as Channel)?.ArchiveTracks.GetDefault(ArchiveTrackCollection.GetDefaultOptions.PreferPrimary)
				: null;
			var container = FindViewPort(resource);
			if (container == null || track != null || container.ViewModel is InstantPlaybackViewModel)
			{
				container = (container != null && !container.ViewModel.IsLocked ? container : null)
					?? ViewPorts.FirstOrDefault(x => x.ViewModel is EmptyViewModel && !x.ViewModel.IsLocked)
					?? NextPopupViewPort();
				if (container == null)
					return false;

				if (track != null)
				{
					var appearance = CurrentDomain.ResolveService<LayoutAppearanceService>();
					DateTime since = args.SinceTime ?? (args.Time == default(DateTime) ? args.Time : args.Time.AddSeconds(-appearance.InstantPlaybackOffset));
					container.ViewModel = new InstantPlaybackViewModel(container, (Channel)resource, track, since, args.TillTime ?? since.AddSeconds(appearance.InstantPlaybackDuration), args.Time);
				}
				else
					container.SetResource(resource, new DataContractsStorage());
			}

			SelectedViewPort = container;
			if (args == null)
				return true;

			if (Mode == LayoutViewModelMode.Playback)
				GotoTime(args);

			var ptz = container.ViewModel.ActivePtzController;
			if (ptz != null && args.PresetIndex >= 0 && args.PresetIndex < ptz.Presets.Length)
				ptz.ActivatePreset(ptz.Presets[args.PresetIndex]);
			return true;
		}

		/// <summary>
		/// Moves the player to the args' time (none leaves it), playing their interval when they give one
		/// (up to now without an end); a time outside the played interval plays the archive from that time up to now.
		/// </summary>
		public void GotoTime(MediaPopupArgs args)
		{
			if (args.Time == default(DateTime))
				return;

			if (args.SinceTime != null || args.TillTime != null)
				Player.Initialize(args.SinceTime ?? args.Time, args.TillTime ?? DateTime.UtcNow, args.Time);
			else if (args.Time >= Player.FirstTime && args.Time <= Player.LastTime)
				Player.GotoTime(args.Time, immediately: true);
			else
				Player.Initialize(args.Time, DateTime.UtcNow, args.Time);
		}

		public bool HasResource(IResource resource)
		{
			return FindViewPort(resource) != null;
		}

		public bool HasEmptyViewPort()
		{
			return ViewPorts.Any(x => x.ViewModel is EmptyViewModel);
		}

		public bool IsPopupIndexCycleCompleted()
		{
			return _popupIndexCycleCompleted;
		}

		public void ResetPopupIndexCycle()
		{
			_popupIndex = 0;
			_popupIndexCycleCompleted = false;
		}

		public void SetPopupIndexCycleCompleted()
		{
			_popupIndexCycleCompleted = true;
		}

		/// <summary>
		/// A map tile's host marks nothing, so no map tile can highlight the channel.
		/// </summary>
		public bool HighlightOnMap(int channelId, List<int> mapIdList)
		{
			return false;
		}

		public bool TrySelectFirstAvailableViewport()
		{
			var container = ViewPorts.FirstOrDefault(x => !x.ViewModel.IsLocked);
			if (container == null)
				return false;

			SelectedViewPort = container;
			return true;
		}

		public void SelectPrevViewport()
		{
			if (ViewPorts.Count == 0)
				return;

			int index = ViewPorts.IndexOf(SelectedViewPort);
			SelectedViewPort = ViewPorts[index <= 0 ? ViewPorts.Count - 1 : index - 1];
		}

		public void SelectNextViewport()
		{
			if (ViewPorts.Count == 0)
				return;

			int index = ViewPorts.IndexOf(SelectedViewPort);
			SelectedViewPort = ViewPorts[(index + 1) % ViewPorts.Count];
		}

		public int GetViewportsCount()
		{
			return ViewPorts.Count;
		}

		public void UnmapAllViewports()
		{
			foreach (var container in ViewPorts)
			{
				if (!container.ViewModel.IsLocked)
					container.ViewModel = new EmptyViewModel(container);
			}
		}

		/// <summary>
		/// Puts the channels into the unlocked tiles in order, as many as there are tiles.
		/// </summary>
		public void AutoMapAllViewports(IEnumerable<Channel> channels)
		{
			using (var channel = channels.GetEnumerator())
			{
				foreach (var container in ViewPorts)
				{
					if (container.ViewModel.IsLocked)
						continue;
					if (!channel.MoveNext())
						break;
					container.SetResource(channel.Current, new DataContractsStorage());
				}
			}
		}

		public ViewPortContainerViewModel GetSelectedViewPort()
		{
			return SelectedViewPort;
		}

		/// <summary>
		/// The active layout with what each tile shows now; Sources alone unless other flags ask for more.
		/// </summary>
		public Layout GetLayout(LayoutPersistentFlags flags = LayoutPersistentFlags.Sources)
		{
			if (ActiveLayout == null)
				return null;

			var layout = new Layout(ActiveLayout.Server)
			{
				Identifier = ActiveLayout.Identifier,
				Title = ActiveLayout.Title,
				RowCount = ActiveLayout.RowCount,
				ColumnCount = ActiveLayout.ColumnCount,
				ViewPorts = ActiveLayout.ViewPorts,
				IsReadOnly = ActiveLayout.IsReadOnly
			};
			layout.SetLocal(ActiveLayout.IsLocal);
			layout.Sources = ViewPorts.Select(x => GetSource(x, flags)).ToArray();
			return layout;
		}

		/// <summary>
		/// The view model of a tile that shows the resource: a web page's, a control panel's and a
		/// map's own tiles; a channel's live tile, or in playback its track's tile (a tile with no
		/// track when it has none). Other resources get the empty tile.
		/// </summary>
		public ViewPortViewModel CreateViewPortViewModel(ViewPortContainerViewModel container, IResource resource)
		{
			if (resource is ClientWebPage page)
				return new ClientWebPageViewModel(container, page);
			if (resource is Services.Resources.ControlPanel controlPanel)
				return new ControlPanelViewModel(container, controlPanel);
			if (resource is Map map)
				return new MapViewModel(container, map);
			if (!(resource is Channel channel))
				return new EmptyViewModel(container);
			if (Mode == LayoutViewModelMode.Live)
				return new LiveViewModel(container, channel);
			if (channel.ArchiveTracks.Count == 0)
				return new TracklessPlaybackViewModel(container, channel);
			return new MultiPlaybackViewModel(container, Player, channel, null, MultiPlaybackViewModelCreationModes.None);
		}

		/// <summary>
		/// A maximized tile can be restored while the layout has other tiles to show.
		/// </summary>
		public bool CanMinimizeViewPort(ViewPortContainerViewModel container)
		{
			return container != null && container == MaximizedViewPort && ViewPorts.Count > 1;
		}

		public void ToggleViewPortMaximization(ViewPortContainerViewModel container)
		{
			if (container == null)
				return;

			if (MaximizedViewPort == container)
			{
				container.IsMaximized = false;
				MaximizedViewPort = null;
				return;
			}

			if (MaximizedViewPort != null)
				MaximizedViewPort.IsMaximized = false;
			container.IsMaximized = true;
			MaximizedViewPort = container;
			SelectedViewPort = container;
		}

		public void Dispose()
		{
			ViewPortSelectionManager.SelectedViewPortChanged -= OnSelectedViewPortChanged;
			_sequenceTimer.Elapsed -= OnSequenceTimerElapsed;
			_sequenceTimer.Dispose();
			ReleaseViewPorts();
			Player.Dispose();
		}

		private static void SetSource(ViewPortContainerViewModel container, ViewPortData data)
		{
			var resource = data.IsEmpty ? null : Resources?.FindResource(data);
			var storage = data.CustomDataStorage ?? new DataContractsStorage();
			if (resource == null)
			{
				var empty = new EmptyViewModel(container);
				empty.SetPersistentData(storage);
				container.ViewModel = empty;
				return;
			}

			container.SetResource(resource, storage);
		}

		private static ViewPortData GetSource(ViewPortContainerViewModel container, LayoutPersistentFlags flags)
		{
			var data = container.ViewModel is IViewPortResourceAware aware && aware.Resource != null
				? new ViewPortData(aware.Resource)
				: new ViewPortData();
			var storage = new DataContractsStorage();
			container.ViewModel?.GetPersistentData(storage, flags);
			data.CustomDataStorage = storage;
			return data;
		}

		private ViewPortContainerViewModel FindViewPort(IResource resource)
		{
			return ViewPorts.FirstOrDefault(x => x.ViewModel is IViewPortResourceAware aware
				&& aware.Resource != null
				&& aware.Resource.ServerIdentifier == resource.ServerIdentifier
				&& aware.Resource.Identifier == resource.Identifier
				&& aware.Resource.Type == resource.Type);
		}

		/// <summary>
		/// The next unlocked tile of the popup index cycle; the cycle is completed once it went
		/// round all tiles.
		/// </summary>
		private ViewPortContainerViewModel NextPopupViewPort()
		{
			for (int i = 0; i < ViewPorts.Count; i++)
			{
				if (_popupIndex >= ViewPorts.Count)
				{
					_popupIndex = 0;
					_popupIndexCycleCompleted = true;
				}

				var container = ViewPorts[_popupIndex++];
				if (!container.ViewModel.IsLocked)
					return container;
			}

			return null;
		}

		private void ActivateSequenceItem()
		{
			var item = _sequence.Layouts[_sequenceIndex];
			var layout = Resources?.FindLayout(item.ServerIdentifier, item.Identifier);
			if (layout != null)
				ActivateLayout(layout, ActivateLayoutFlags.KeepSequence);

			StartSequenceTimer();
		}

		private void StartSequenceTimer()
		{
			_sequenceTimer.Stop();
			int pause = _sequence.Layouts[_sequenceIndex].Pause;
			if (pause <= 0)
			{
				IsSequenceRunning = false;
				return;
			}

			_sequenceTimer.Interval = TimeSpan.FromSeconds(pause).TotalMilliseconds;
			_sequenceTimer.Start();
			IsSequenceRunning = true;
		}

		private void StopSequence()
		{
			_sequenceTimer.Stop();
			IsSequenceRunning = false;
			if (_sequence == null)
				return;

			_sequence = null;
			RaisePropertyChanged(nameof(Sequence));
			RaisePropertyChanged(nameof(SequenceToolBar));
		}

		private void OnSequenceTimerElapsed(object sender, ElapsedEventArgs e)
		{
			// The timer runs on a pool thread; the tiles change on the dispatcher's.
			CurrentDomain.Dispatcher.BeginInvoke(new Action(() =>
			{
				if (_isSequenceRunning)
					ActivateNextSequenceItem();
			}));
		}

		/// <summary>
		/// A view port selected elsewhere (another layout, or none after a cancel) unselects the
		/// tile that showed something here.
		/// </summary>
		private void OnSelectedViewPortChanged(object sender, SelectedViewPortChangedEventArgs e)
		{
			if (_selectedViewPort == null || _selectedViewPort.ViewModel == null || _selectedViewPort.ViewModel.IsEmpty)
				return;
			if (e.ViewPort != null && e.ViewPort.Container == _selectedViewPort)
				return;

			_selectedViewPort = null;
			RaisePropertyChanged(nameof(SelectedViewPort));
		}

		private void ReleaseViewPorts()
		{
			SelectedViewPort = null;
			MaximizedViewPort = null;
			foreach (var container in ViewPorts.ToList())
			{
				container.Dispose();
			}
			ViewPorts.Clear();
		}
	}

    /// <summary>
    /// Undo and Redo receive the view model as an argument rather than holding it.
    /// </summary>
    public interface ILayoutHistoryItem {
		void Undo(LayoutViewModel vm);
		void Redo(LayoutViewModel vm);
	}
}
