using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.TeamFoundation.MVVM;
using Quanelin;
using ViewPortRendering;
using VELMERIX.Application.Services.Libraries.Commands;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Controls.MVVM;
using Channel = VELMERIX.Application.Services.Resources.Channel;

namespace VELMERIX.Application.Views.Layouts
{
	/// <summary>
	/// Plays archive tracks of the resources service between FirstTime and LastTime: each track is
	/// a channel of the player, read through the client library's stream readers, and all channels
	/// follow the player's CurrentTime. While it plays, CurrentTime moves on at its Speed and
	/// stops at LastTime.
	/// </summary>
	public class PlayerViewModel : ViewModel, IDisposable
	{
		/// <summary>
		/// One archive track played by the player; the tiles that share it take a reference each,
		/// and it goes with the last of them.
		/// </summary>
		public class PlayerChannel : IDisposable
		{
			private readonly PlayerViewModel _player;
			private readonly List<StreamReader> _readers;
			private int _references = 1;

			internal PlayerChannel(PlayerViewModel player, ArchiveTrack track, ExportViewPortSourceSnapshotCommand exportSnapshotCommand, int trackCookie)
			{
				_player = player;
				Track = track;
				ExportSnapshotCommand = exportSnapshotCommand;
				TrackCookie = trackCookie;
				// A track of no connected server has no readers: the channel stays silent.
				_readers = track.Domain == null
					? new List<StreamReader>()
					: track.Domain.CreateStreamReaders(track.DomainTrack, ArchiveOperationType.Display);
			}

			public ArchiveTrack Track { get; private set; }

			public Channel Channel => Track.Channel;

			public int TrackCookie { get; private set; }

			public ExportViewPortSourceSnapshotCommand ExportSnapshotCommand { get; private set; }

			/// <summary>
			/// The picture of the channel for a view port; the handler takes the view port's
			/// notifications. No native view port renderer draws it, so the source holds no
			/// picture (see ExportViewPortSourceSnapshotCommand).
			/// </summary>
			public ViewPortSource CreateRenderSource(IManagedViewPortNotificationHandler handler)
			{
				return new ViewPortSource { Tag = handler };
			}

			public PlayerChannel AddReference()
			{
				_references++;
				return this;
			}

			internal void Seek(DateTime time)
			{
				foreach (var reader in _readers)
					reader.SeekTime(time);
			}

			public void Dispose()
			{
				if (--_references > 0)
					return;
				_player.Channels.Remove(this);
				if (_player.SelectedChannel == this)
					_player.SelectedChannel = null;
				foreach (var reader in _readers)
					reader.Dispose();
				_readers.Clear();
			}
		}

		private int _nextTrackCookie;
		private DateTime _firstTime;
		private DateTime _lastTime;
		private DateTime _currentTime;
		private PlayerChannel _selectedChannel;
		private readonly DispatcherTimer _playTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(40) };
		private DateTime _lastTick;
		private bool _isPlaying;
		private double _speed = 1;

		public PlayerViewModel()
			: this(null)
		{
		}

		public PlayerViewModel(ILayoutViewModel layout)
		{
			Layout = layout;
			Channels = new BindingCollection<PlayerChannel>();
			PlayCommand = new RelayCommand(Play);
			PauseCommand = new RelayCommand(Pause);
			_playTimer.Tick += OnPlayTimerTick;
		}

		/// <summary>
		/// The layout the player plays in; null for a player of its own (a dialog, a portable archive).
		/// </summary>
		public ILayoutViewModel Layout { get; private set; }

		public BindingCollection<PlayerChannel> Channels { get; private set; }

		public PlayerChannel SelectedChannel
		{
			get { return _selectedChannel; }
			set { SetProperty(ref _selectedChannel, value); }
		}

		public DateTime FirstTime
		{
			get { return _firstTime; }
			private set { SetProperty(ref _firstTime, value); }
		}

		public DateTime LastTime
		{
			get { return _lastTime; }
			private set { SetProperty(ref _lastTime, value); }
		}

		public DateTime CurrentTime
		{
			get { return _currentTime; }
			private set
			{
				if (SetProperty(ref _currentTime, value))
					RaisePropertyChanged(nameof(Position));
			}
		}

		/// <summary>
		/// CurrentTime in ticks, for the slider: setting it seeks there.
		/// </summary>
		public double Position
		{
			get { return CurrentTime.Ticks; }
			set { GotoTime(new DateTime((long)value, DateTimeKind.Utc)); }
		}

		public bool IsPlaying
		{
			get { return _isPlaying; }
			private set { SetProperty(ref _isPlaying, value); }
		}

		/// <summary>
		/// How many times faster than real time the player plays: 1/16 to 16.
		/// </summary>
		public double Speed
		{
			get { return _speed; }
			private set { SetProperty(ref _speed, value); }
		}

		public ICommand PlayCommand { get; private set; }

		public ICommand PauseCommand { get; private set; }

		/// <summary>
		/// Raised by a renderer's watermark check; none runs, so nothing raises it.
		/// </summary>
		public event EventHandler<WatermarkFailedEventArgs> WatermarkFailed;

		/// <summary>
		/// Sets the played interval and moves every channel to time.
		/// </summary>
		public void Initialize(DateTime first, DateTime last, DateTime time)
		{
			FirstTime = first;
			LastTime = last;
			GotoTime(time, immediately: true);
		}

		/// <summary>
		/// Moves every channel to time. The client library's readers only seek, so every move
		/// is immediate.
		/// </summary>
		public void GotoTime(DateTime time, bool immediately = false)
		{
			CurrentTime = time;
			foreach (var channel in Channels)
				channel.Seek(time);
		}

		/// <summary>
		/// Plays on from CurrentTime; at LastTime there is nothing left to play.
		/// </summary>
		public void Play()
		{
			if (CurrentTime >= LastTime)
				return;

			_lastTick = DateTime.UtcNow;
			_playTimer.Start();
			IsPlaying = true;
		}

		public void Pause()
		{
			_playTimer.Stop();
			IsPlaying = false;
		}

		public void TogglePlay()
		{
			if (IsPlaying)
				Pause();
			else
				Play();
		}

		/// <summary>
		/// Doubles (faster) or halves the speed, within 1/16 and 16.
		/// </summary>
		public void ChangeSpeed(bool faster)
		{
			Speed = Math.Max(1.0 / 16, Math.Min(16, faster ? Speed * 2 : Speed / 2));
		}

		/// <summary>
		/// Moves the time on by elapsed real time at the speed; at LastTime the player stops.
		/// </summary>
		public void Advance(TimeSpan elapsed)
		{
			DateTime time = CurrentTime + TimeSpan.FromTicks((long)(elapsed.Ticks * Speed));
			if (time >= LastTime)
			{
				time = LastTime;
				Pause();
			}
			GotoTime(time);
		}

		/// <summary>
		/// Moves the time by span (back when negative), within FirstTime and LastTime.
		/// </summary>
		public void SkipTime(TimeSpan span)
		{
			GotoTime(new DateTime(Math.Max(FirstTime.Ticks, Math.Min(LastTime.Ticks, CurrentTime.Ticks + span.Ticks)), CurrentTime.Kind));
		}

		/// <summary>
		/// Pauses and steps by frames (back when negative). The readers tell no frame rate: a
		/// frame is 1/25 second.
		/// </summary>
		public void StepFrame(int frames)
		{
			Pause();
			SkipTime(TimeSpan.FromTicks(frames * TimeSpan.TicksPerSecond / 25));
		}

		public PlayerChannel CreateChannel(ArchiveTrack track, ExportViewPortSourceSnapshotCommand exportSnapshotCommand)
		{
			var channel = new PlayerChannel(this, track, exportSnapshotCommand, ++_nextTrackCookie);
			Channels.Add(channel);
			channel.Seek(CurrentTime);
			return channel;
		}

		/// <summary>
		/// A player of one clip: plays track from first to last, starting at time.
		/// </summary>
		public PlayerChannel CreateInstantChannel(ArchiveTrack track, ExportViewPortSourceSnapshotCommand exportSnapshotCommand, DateTime first, DateTime last, DateTime time)
		{
			Initialize(first, last, time);
			var channel = CreateChannel(track, exportSnapshotCommand);
			SelectedChannel = channel;
			return channel;
		}

		/// <summary>
		/// Selects the channel of the track the cookie names on domain.
		/// </summary>
		public void ActivateChannel(Domain domain, int trackCookie)
		{
			var channel = Channels.FirstOrDefault(x => x.TrackCookie == trackCookie && x.Track.Domain == domain);
			if (channel != null)
				SelectedChannel = channel;
		}

		public void Dispose()
		{
			Pause();
			foreach (var channel in Channels.ToList())
				channel.Dispose();
		}

		private void OnPlayTimerTick(object sender, EventArgs e)
		{
			DateTime now = DateTime.UtcNow;
			Advance(now - _lastTick);
			_lastTick = now;
		}
	}
}
