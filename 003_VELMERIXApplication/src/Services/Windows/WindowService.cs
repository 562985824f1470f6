using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Quanelin.Serialization;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.IPC;
using VELMERIX.Application.Services.Accelerators;
using VELMERIX.Application.Services.Accelerators.InputDevices;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows.DataContracts;
using VELMERIX.Application.Services.Windows.ResourceQuickAccess;
using VELMERIX.Application.Services.Windows.VideoWall;
using VELMERIX.Application.Views;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Application.Views.Layouts.Dialogs;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Application.Views.Settings.Enums;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using Ralsavel.Diagnostics;
using Screen = System.Windows.Forms.Screen;

namespace VELMERIX.Application.Services.Windows
{
	/// <summary>
	/// The application's windows: it opens the main frame when the domain is activated (and
	/// shuts the application down when that frame is closed), opens child frames on the other
	/// displays, keeps the exclusivity mode and the application lock, pops resources up in the
	/// frames, and navigates the main frame as a second instance or the HTTP API asks.
	/// </summary>
	public class WindowService : PersistentDomainService
	{
		private readonly List<Frame> _frames = new List<Frame>();

		/// <summary>
		/// Data contracts of views that are saved with the windows (quick search scope, queries).
		/// </summary>
		private readonly DataContractsStorage _customData = new DataContractsStorage();

		private WindowServicePersistentDataContract _data = new WindowServicePersistentDataContract();
		private PrimaryFrameViewModel _primaryFrameViewModel;
		private NavigationMessageReceiver _navigationMessageReceiver;
		private NumpadResourceQuickAccess _numpadResourceQuickAccess;
		private UserIdleWatcher _userIdleWatcher;
		private VideoWallComponent _videoWallComponent;
		private bool _alwaysOnTop;
		private bool _isInExclusivityMode;

		public WindowService()
		{
			FrameController = new FrameController(this);
			Displays = new BindingCollection<MonitorInfo>();
		}

		public event EventHandler<ExclusivityModeArgs> ExclusivityModeChanged;

		public Frame MainFrame { get; private set; }

		public FrameController FrameController { get; }

		/// <summary>
		/// The open frames, the main frame first.
		/// </summary>
		public IEnumerable<Frame> ChildrenFrameList => _frames.ToList();

		/// <summary>
		/// The windows that take the service's messages (the lock dialog sends FullScreen and
		/// NormalMode to the main frame).
		/// </summary>
		public IEnumerable<IChildWindow<WindowServiceMessage>> ChildrenWindowsList => _frames.ToList();

		public BindingCollection<MonitorInfo> Displays { get; set; }

		public bool AlwaysOnTop
		{
			get => _alwaysOnTop;
			set
			{
				if (SetProperty(ref _alwaysOnTop, value, nameof(AlwaysOnTop)))
				{
					foreach (Frame frame in _frames)
					{
						frame.Topmost = value;
					}
				}
			}
		}

		public bool IsInExclusivityMode => _isInExclusivityMode;

		/// <summary>
		/// Set by the lock dialog while the application is locked.
		/// </summary>
		public bool IsLockedApplication { get; set; }

		/// <summary>
		/// The hash of the exclusivity mode password (Crypto.HashPassword); null or empty: none.
		/// </summary>
		public string ExclusivityModePassword
		{
			get => _data.ExclusivityModePassword;
			set
			{
				_data.ExclusivityModePassword = value;
				OnPersistentDataChanged();
			}
		}

		public ExclusivityModeType ExclusivityMode
		{
			get => (ExclusivityModeType)_data.ExclusivityMode;
			set
			{
				_data.ExclusivityMode = (int)value;
				OnPersistentDataChanged();
			}
		}

		public AppStartupType AppStartupMode
		{
			get => (AppStartupType)_data.AppStartupMode;
			set
			{
				_data.AppStartupMode = (int)value;
				OnPersistentDataChanged();
			}
		}

		public FrameStartupType PrimaryFrameStartupModeMode
		{
			get => (FrameStartupType)_data.PrimaryFrameStartupMode;
			set
			{
				_data.PrimaryFrameStartupMode = (int)value;
				OnPersistentDataChanged();
			}
		}

		/// <summary>
		/// Zero: the servers stay connected however long the user is idle. Stored in seconds.
		/// </summary>
		public TimeSpan DisconnectOnUserIdleTimeout
		{
			get => TimeSpan.FromSeconds(_data.DisconnectOnIdleTimeout);
			set
			{
				_data.DisconnectOnIdleTimeout = (int)value.TotalSeconds;
				OnPersistentDataChanged();
			}
		}

		public UserIdleReactionType UserIdleReactionMode
		{
			get => (UserIdleReactionType)_data.UserIdleReactionMode;
			set
			{
				_data.UserIdleReactionMode = (int)value;
				OnPersistentDataChanged();
			}
		}

		/// <summary>
		/// Whether a map marker opens its resource on a single click (else on a double click).
		/// </summary>
		public bool MapSingleClickResourceActivation
		{
			get => _data.MapSingleClickResourceActivation;
			set
			{
				_data.MapSingleClickResourceActivation = value;
				OnPersistentDataChanged();
			}
		}

		/// <summary>
		/// Whether numbers typed on the numpad open the resources they give quick access to; a
		/// change takes effect while the main frame is open.
		/// </summary>
		public bool IsNumpadResourceQuickAccessEnabled
		{
			get => _data.IsNumpadResourceQuickAccessEnabled;
			set
			{
				_data.IsNumpadResourceQuickAccessEnabled = value;
				if (MainFrame != null && value && _numpadResourceQuickAccess == null)
				{
					_numpadResourceQuickAccess = new NumpadResourceQuickAccess();
				}
				else if (!value)
				{
					_numpadResourceQuickAccess.SafeDispose();
					_numpadResourceQuickAccess = null;
				}
				OnPersistentDataChanged();
			}
		}

		/// <summary>
		/// The foregrounds of the main frame (live, playback, events, reports, ...). They exist
		/// once the domain is initialized, before the window is shown; null before that (while
		/// the services load their saved data).
		/// </summary>
		public ForegroundsViewModel GetPrimaryFrameForegrounds()
		{
			return _primaryFrameViewModel?.Foregrounds;
		}

		public void AddCustomDataContract<TDataContract>(TDataContract contract) where TDataContract : class
		{
			_customData.Add(contract);
			OnPersistentDataChanged();
		}

		public TDataContract GetCustomDataContract<TDataContract>() where TDataContract : class
		{
			return _customData.Get<TDataContract>();
		}

		public override void OnDomainInitialized()
		{
			base.OnDomainInitialized();

			// Created here rather than on activation: services resolve the foregrounds from
			// their own activation on.
			_primaryFrameViewModel = new PrimaryFrameViewModel();
			_primaryFrameViewModel.SetPersistentData(_data.PrimaryFrameViewModelStorage);
		}

		public override void Activate()
		{
			base.Activate();

			Displays = GetDisplaysInfo().NormalizeDisplaysCoordinates();

			_videoWallComponent = new VideoWallComponent(Domain.ResolveService<ResourcesService>());
			MainFrame = new Frame(_primaryFrameViewModel, null);
			MainFrame.Closing += OnMainFrameClosing;
			AddFrame(MainFrame);
			MainFrame.Show();

			// A second instance sends its navigation to the main frame's window handle.
			_navigationMessageReceiver = new NavigationMessageReceiver(MainFrame, SendNavigationMessage);

			if (_data.IsNumpadResourceQuickAccessEnabled)
			{
				_numpadResourceQuickAccess = new NumpadResourceQuickAccess();
			}

			SubscribeAccelerators(CurrentDomain.ResolveService<AcceleratorService>());

			_userIdleWatcher = new UserIdleWatcher(() => DisconnectOnUserIdleTimeout, () => UserIdleReactionMode);

			// The first instance's own navigation keys (-channel ...) run once the frame is up.
			NavigationMessage startupNavigation = CurrentDomain.StartupArgs != null ? NavigationMessage.FromCommandLineArgs(CurrentDomain.StartupArgs) : null;
			if (startupNavigation != null)
			{
				CurrentDomain.Dispatcher.BeginInvoke(new Action(() => SendNavigationMessage(startupNavigation)), DispatcherPriority.ApplicationIdle);
			}
		}

		public override void Deactivate()
		{
			_navigationMessageReceiver.SafeDispose();
			_navigationMessageReceiver = null;
			_numpadResourceQuickAccess.SafeDispose();
			_numpadResourceQuickAccess = null;
			_userIdleWatcher.SafeDispose();
			_userIdleWatcher = null;

			if (MainFrame != null)
			{
				MainFrame.Closing -= OnMainFrameClosing;
			}

			foreach (Frame frame in _frames.ToList())
			{
				frame.Close();
			}

			_primaryFrameViewModel.SafeDispose();

			base.Deactivate();
		}

		/// <summary>
		/// Closing the main frame ends the application; other frames just close.
		/// </summary>
		public void CloseFrame(Frame frame)
		{
			if (frame == MainFrame)
			{
				Domain.Application.InitiateShutdown();
				return;
			}

			frame.Close();
		}

		public BindingCollection<MonitorInfo> GetDisplaysInfo()
		{
			var displays = new BindingCollection<MonitorInfo>();
			foreach (Screen screen in Screen.AllScreens)
			{
				string identifier = DisplayInfoOperations.NormalizeNameString(screen.DeviceName);
				var display = new MonitorInfo(screen.DeviceName, identifier, screen.Bounds, screen.Bounds, screen.Primary, true);
				if (int.TryParse(identifier, out int position))
				{
					display.Position = position;
				}

				displays.Add(display);
			}

			return displays;
		}

		/// <summary>
		/// Asks to leave exclusivity mode (force false) or enters it (force true). Entering needs
		/// nothing; leaving needs the exclusivity password, when one is set. Minimizing and
		/// restoring a frame ask with force false: out of exclusivity mode they may always run.
		/// </summary>
		/// <param name="permitForAllSessions">Passed by the frame commands; it changes nothing: the
		/// answer is the same either way.</param>
		public bool AskToggleExclusivityModePermission(bool force, Window window, bool permitForAllSessions = false)
		{
			if (force)
			{
				SetExclusivityMode(true);
				return true;
			}

			if (!IsInExclusivityMode)
			{
				return true;
			}

			if (!CheckExclusivityModePassword())
			{
				return false;
			}

			SetExclusivityMode(false);
			return true;
		}

		/// <summary>
		/// In exclusivity mode with a password set, asks for it; true when it was given (or
		/// nothing needs it).
		/// </summary>
		public bool CheckExclusivityModePassword()
		{
			if (!IsInExclusivityMode || string.IsNullOrEmpty(ExclusivityModePassword))
			{
				return true;
			}

			var dialog = new Dialog(MainFrame, new ApplicationLockView(), new ExclusivityModeCheckViewModel());
			return dialog.ShowDialog();
		}

		/// <summary>
		/// Pops the resource (or layout) up in the frame the user worked in last.
		/// </summary>
		public void ShowTriggeredPopup(object resource, MediaPopupArgs args)
		{
			FrameController.ActiveOrDefaultFrame.ViewModel.PopupObject(resource, args);
		}

		public void CheckExecutedLayoutSequence(LayoutSequence sequence)
		{
			foreach (Frame frame in _frames)
			{
				frame.ViewModel.CheckExecutedLayoutSequence(sequence);
			}
		}

		/// <summary>
		/// The accelerators act on the frame the user worked in last (its selected tile); its tabs
		/// and the playback tab's player are the main frame's.
		/// </summary>
		private void SubscribeAccelerators(AcceleratorService accelerators)
		{
			Func<PlayerViewModel> player = () => GetPrimaryFrameForegrounds().Playback.Layout.Player;
			var targets = new Dictionary<AcceleratorCommandIdentifier, Action<Frame>>
			{
				{ AcceleratorCommandIdentifier.FullScreen, frame => FrameCommands.ToggleFullscreenWindowCommand.Execute(frame) },
				{ AcceleratorCommandIdentifier.GlobalCancelCommand, frame => FrameCommands.GlobalCancelCommand.Execute(frame) },
				{ AcceleratorCommandIdentifier.ActivateLiveForeground, frame => GetPrimaryFrameForegrounds().ActivateLive() },
				{ AcceleratorCommandIdentifier.ActivatePlaybackForeground, frame => GetPrimaryFrameForegrounds().Active = GetPrimaryFrameForegrounds().Playback },
				{ AcceleratorCommandIdentifier.SelectPrevViewport, frame => frame.ViewModel.SelectPrevViewport() },
				{ AcceleratorCommandIdentifier.SelectNextViewport, frame => frame.ViewModel.SelectNextViewport() },
				{ AcceleratorCommandIdentifier.UnmapAllViewports, frame => frame.ViewModel.UnmapAllViewports() },
				{ AcceleratorCommandIdentifier.SelectPrevFrame, frame => _frames[(_frames.IndexOf(frame) + _frames.Count - 1) % _frames.Count].Activate() },
				{ AcceleratorCommandIdentifier.SelectNextFrame, frame => _frames[(_frames.IndexOf(frame) + 1) % _frames.Count].Activate() },
				{ AcceleratorCommandIdentifier.ToggleMaxCurrentViewPort, frame => OnSelectedViewPort(frame, x => x.Layout.ToggleViewPortMaximization(x)) },
				{ AcceleratorCommandIdentifier.CloseCurrentViewPort, frame => OnSelectedViewPort(frame, x => x.ViewModel.Close()) },
				{ AcceleratorCommandIdentifier.ToggleLockViewPort, frame => OnSelectedViewPort(frame, x => x.ViewModel.ToggleLockCommand.Execute(null)) },
				{ AcceleratorCommandIdentifier.TogglePtz, frame => OnSelectedViewPort(frame, x => x.Overlays?.Right.Select(o => o.Overlay).OfType<PtzToggleViewModel>().FirstOrDefault()?.ToggleCommand.Execute(null)) },
				{ AcceleratorCommandIdentifier.ToggleDigitalPtz, frame => OnSelectedViewPort(frame, x => x.Overlays?.Right.Select(o => o.Overlay).OfType<DigitalPtzToggleViewModel>().FirstOrDefault()?.ToggleCommand.Execute(null)) },
				{ AcceleratorCommandIdentifier.ToggleInputAudio, frame => OnSelectedViewPort(frame, x => x.Overlays?.Right.Select(o => o.Overlay).OfType<InputAudioToggleViewModel>().FirstOrDefault()?.ToggleCommand.Execute(null)) },
				{ AcceleratorCommandIdentifier.ToggleInstantPlayback, frame => OnSelectedViewPort(frame, ToggleInstantPlayback) },
				{ AcceleratorCommandIdentifier.PlaybackExportSnapshot, frame => OnSelectedViewPort(frame, x => ((ICommand)x.ViewModel.ExportSnapshotCommand).Execute(null)) },
				{ AcceleratorCommandIdentifier.PlaybackTogglePlay, frame => player().TogglePlay() },
				{ AcceleratorCommandIdentifier.PlaybackIncrementPlaySpeed, frame => player().ChangeSpeed(true) },
				{ AcceleratorCommandIdentifier.PlaybackDecrementPlaySpeed, frame => player().ChangeSpeed(false) },
				{ AcceleratorCommandIdentifier.PlaybackStepBackFrame, frame => player().StepFrame(-1) },
				{ AcceleratorCommandIdentifier.PlaybackStepForwardFrame, frame => player().StepFrame(1) },
				{ AcceleratorCommandIdentifier.PlaybackGoToStart, frame => player().GotoTime(player().FirstTime) },
				{ AcceleratorCommandIdentifier.PlaybackGoToEnd, frame => player().GotoTime(player().LastTime) },
				{ AcceleratorCommandIdentifier.PlaybackSkipTime_24H, frame => player().SkipTime(TimeSpan.FromHours(-24)) },
				{ AcceleratorCommandIdentifier.PlaybackSkipTime_1H, frame => player().SkipTime(TimeSpan.FromHours(-1)) },
				{ AcceleratorCommandIdentifier.PlaybackSkipTime_10M, frame => player().SkipTime(TimeSpan.FromMinutes(-10)) },
				{ AcceleratorCommandIdentifier.PlaybackSkipTime_1M, frame => player().SkipTime(TimeSpan.FromMinutes(-1)) },
				{ AcceleratorCommandIdentifier.PlaybackSkipTime_10S, frame => player().SkipTime(TimeSpan.FromSeconds(-10)) },
				{ AcceleratorCommandIdentifier.PlaybackSkipTime10S, frame => player().SkipTime(TimeSpan.FromSeconds(10)) },
				{ AcceleratorCommandIdentifier.PlaybackSkipTime1M, frame => player().SkipTime(TimeSpan.FromMinutes(1)) },
				{ AcceleratorCommandIdentifier.PlaybackSkipTime10M, frame => player().SkipTime(TimeSpan.FromMinutes(10)) },
				{ AcceleratorCommandIdentifier.PlaybackSkipTime1H, frame => player().SkipTime(TimeSpan.FromHours(1)) },
				{ AcceleratorCommandIdentifier.PlaybackSkipTime24H, frame => player().SkipTime(TimeSpan.FromHours(24)) }
			};
			foreach (KeyValuePair<AcceleratorCommandIdentifier, Action<Frame>> target in targets)
			{
				accelerators.FindCommand(target.Key).Executed += (sender, e) => target.Value(FrameController.ActiveOrDefaultFrame);
			}
		}

		private static void OnSelectedViewPort(Frame frame, Action<ViewPortContainerViewModel> action)
		{
			ViewPortContainerViewModel container = frame.ViewModel.GetSelectedViewPort();
			if (container != null)
			{
				action(container);
			}
		}

		/// <summary>
		/// In a live layout the tile's channel plays its clip of now, and the clip's tile goes live again.
		/// </summary>
		private static void ToggleInstantPlayback(ViewPortContainerViewModel container)
		{
			if (container.Layout.Mode == LayoutViewModelMode.Live)
			{
				container.Layout.PopupResource((container.ViewModel as IViewPortResourceAware)?.Resource, container.ViewModel is InstantPlaybackViewModel
					? MediaPopupArgs.Empty : new MediaPopupArgs { Flags = MediaPopupFlags.Playback, Time = DateTime.UtcNow });
			}
		}

		public void SavePersistentFramesData()
		{
			OnPersistentDataChanged();
		}

		/// <summary>
		/// Shows the message's channels in the main frame: live, or in playback at its time. A
		/// channel of a server that is not connected (or unknown) is skipped; no server identifier
		/// means the first connected server.
		/// </summary>
		public void SendNavigationMessage(NavigationMessage message)
		{
			Trace.Write("Navigation: {0} channel(s), {1}", message.Channels.Count, message.Mode);

			var resourcesService = CurrentDomain.ResolveService<ResourcesService>();
			var channels = new List<KeyValuePair<Channel, int>>();
			foreach (NavigationMessageChannelData channelData in message.Channels)
			{
				Server server = resourcesService.Servers.FirstOrDefault(s => s.IsConnected &&
					(channelData.ServerIdentifier == Guid.Empty || s.ServerIdentifier == channelData.ServerIdentifier));
				Channel channel = server?.Channels.FirstOrDefault(c => c.Identifier == channelData.Identifier);
				if (channel != null)
				{
					channels.Add(new KeyValuePair<Channel, int>(channel, channelData.PresetIndex));
				}
			}

			if (channels.Count == 0)
			{
				return;
			}

			if (MainFrame.WindowState == WindowState.Minimized)
			{
				SystemCommands.RestoreWindow(MainFrame);
			}

			MainFrame.Activate();

			ForegroundsViewModel foregrounds = GetPrimaryFrameForegrounds();
			bool playback = message.Mode == LayoutViewModelMode.Playback;
			if (playback)
			{
				foregrounds.ActivatePlayback(message.Time);
			}
			else
			{
				foregrounds.ActivateLive();
			}

			foreach (KeyValuePair<Channel, int> channel in channels)
			{
				foregrounds.PopupResource(channel.Key, new MediaPopupArgs
				{
					Flags = playback ? MediaPopupFlags.Playback : MediaPopupFlags.None,
					Time = message.Time,
					SinceTime = message.SinceTime,
					TillTime = message.TillTime,
					PresetIndex = channel.Value
				});
			}
		}

		protected override DataContractsStorage OnGetPersistentData(PersistentDataGroup groups)
		{
			if (!groups.HasFlag(PersistentDataGroup.Settings))
			{
				return new DataContractsStorage();
			}

			if (_primaryFrameViewModel != null)
			{
				var frameStorage = new DataContractsStorage();
				_primaryFrameViewModel.GetPersistentData(frameStorage);
				_data.PrimaryFrameViewModelStorage = frameStorage;
			}

			DataContractsStorage storage = _customData.Clone();
			storage.Add(_data);
			return storage;
		}

		protected override void OnSetPersistentData(DataContractsStorage storage, PersistentDataSource source, PersistentDataGroup groups)
		{
			if (!groups.HasFlag(PersistentDataGroup.Settings))
			{
				return;
			}

			WindowServicePersistentDataContract data = storage.Get<WindowServicePersistentDataContract>();
			if (data != null)
			{
				_data = data;
			}

			_customData.Add(storage);
			_customData.Remove<WindowServicePersistentDataContract>();
		}

		private void AddFrame(Frame frame, string displayIdentifier = null)
		{
			// The stored data of the main frame, or of the frame on this display.
			var info = _data.Frames.FirstOrDefault(x => x.IsPrimary == frame.IsPrimary && (frame.IsPrimary || x.DisplayIdentifier == displayIdentifier));
			if (info == null)
			{
				info = new WindowServicePersistentDataContract.FrameInfoDataContract { Identifier = Guid.NewGuid(), IsPrimary = frame.IsPrimary, DisplayIdentifier = displayIdentifier };
				_data.Frames.Add(info);
			}
			frame.FrameData = new FrameDataViewModel(frame, info);
			frame.FrameData.OpenStartupLayout(Domain.ResolveService<ResourcesService>());
			if (frame.FrameData.IsVideoWall)
			{
				VideoWallInfo screen = frame.FrameData.VideoWallData;
				frame.Title = string.Format(Properties.Resources.STR_VideoWallComponent_IsVideoWall_Format, screen.VideoWallServerTitle, screen.VideoWallTitle, screen.ScreenTitle);
			}

			_frames.Add(frame);
			FrameController.Register(frame);
			frame.Closed += OnFrameClosed;
			frame.IsVisibleChanged += OnFrameIsVisibleChanged;
		}

		private void OnFrameClosed(object sender, EventArgs e)
		{
			var frame = (Frame)sender;
			frame.Closed -= OnFrameClosed;
			frame.IsVisibleChanged -= OnFrameIsVisibleChanged;
			_frames.Remove(frame);
		}

		/// <summary>
		/// A frame shown or hidden (closed too) registers the frames again: the shown video wall
		/// frames hear their screens' commands.
		/// </summary>
		private void OnFrameIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			_videoWallComponent.RegisterFrames(_frames.Select(x => x.FrameData));
		}

		/// <summary>
		/// The main frame's close button ends the application through the shutdown timer, which
		/// deactivates the domain (and closes the frames) first.
		/// </summary>
		private void OnMainFrameClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			CloseFrame(MainFrame);
		}

		private void SetExclusivityMode(bool value)
		{
			if (_isInExclusivityMode == value)
			{
				return;
			}

			_isInExclusivityMode = value;
			AlwaysOnTop = value;
			RaisePropertyChanged(nameof(IsInExclusivityMode));
			ExclusivityModeChanged?.Invoke(this, new ExclusivityModeArgs(value));
		}
	}
}
