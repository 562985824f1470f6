using System;
using System.Windows;
using VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts;
using Quanelin;
using Quanelin.Serialization;
using Channel = VELMERIX.Application.Services.Resources.Channel;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	/// <summary>
	/// The PTZ of a live channel's view port: whether its PTZ controls are on, and which of the
	/// camera's PTZ operations the user may use (the channel's permitted capabilities). The controls
	/// are available only while the user may use one of them; losing that turns them off.
	/// The client library sends no camera command and reports no preset, tour or mode, so the
	/// movements go nowhere and the lists are empty.
	/// </summary>
	public class ChannelPtzController : IPtzController, IDisposable
	{
		private readonly Channel _channel;
		private bool _isEnabled;

		public ChannelPtzController(Channel channel)
		{
			_channel = channel;
			_channel.PermittedCapabilitiesChanged += OnChannelPermittedCapabilitiesChanged;
		}

		public event EventHandler StateChanged;

		public event EventHandler<PtzCapabilitiesChangedEventArgs> CapabilitiesChanged;

		public event EventHandler<PresetsChangedEventArgs> PresetsChanged { add { } remove { } }

		public event EventHandler<ToursChangedEventArgs> ToursChanged { add { } remove { } }

		public event EventHandler<ModesChangedEventArgs> ModesChanged { add { } remove { } }

		public event EventHandler IsEnabledChanged;

		public Preset[] Presets { get; } = new Preset[0];

		public Tour[] Tours { get; } = new Tour[0];

		public PtzMode[] Modes { get; } = new PtzMode[0];

		/// <summary>
		/// The PTZ operations the user may use on the channel.
		/// </summary>
		public ChannelCapabilities Capabilities => _channel.PermittedCapabilities & ChannelCapabilities.Ptz;

		public bool IsAvailable => Capabilities != ChannelCapabilities.None;

		/// <summary>
		/// Stays off while the controls are not available.
		/// </summary>
		public bool IsEnabled
		{
			get { return _isEnabled; }
			set
			{
				value = value && IsAvailable;
				if (_isEnabled == value)
					return;
				_isEnabled = value;
				IsEnabledChanged?.Invoke(this, EventArgs.Empty);
				OnStateChanged();
			}
		}

		public void PanTilt(Point value) { }

		public void ExecutePanTiltCommand(PanTiltCommand command) { }

		public void Zoom(double value) { }

		public void ZoomStep(Point position, double delta) { }

		public void ZoomRegion(Rect region) { }

		public void Focus(double value) { }

		public void AutoFocus() { }

		public void Iris(double value) { }

		public void AutoIris() { }

		public void ActivatePreset(Preset preset) { }

		public void SavePreset(Preset preset) { }

		public void AddPreset(Preset preset) { }

		public void RemovePreset(Preset preset) { }

		public void ActivateTour(Tour tour) { }

		public void DeactivateTour() { }

		public void SaveTour(Tour tour) { }

		public void RemoveTour(Tour tour) { }

		public void SetMode(PtzMode mode) { }

		/// <summary>
		/// Restores whether the controls were on. Storage without the contract leaves the controller
		/// as it is.
		/// </summary>
		public void SetPersistentData(DataContractsStorage storage)
		{
			ChannelPtzControllerDataContract data = storage.Get<ChannelPtzControllerDataContract>();
			if (data == null)
				return;

			IsEnabled = data.IsEnabled;
		}

		public void Dispose()
		{
			_channel.PermittedCapabilitiesChanged -= OnChannelPermittedCapabilitiesChanged;
		}

		private void OnStateChanged()
		{
			StateChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnChannelPermittedCapabilitiesChanged(object sender, EventArgs e)
		{
			if (!IsAvailable)
				IsEnabled = false;
			CapabilitiesChanged?.Invoke(this, new PtzCapabilitiesChangedEventArgs());
			OnStateChanged();
		}
	}
}
