using System;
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
	/// </summary>
	public class ChannelPtzController : IDisposable
	{
		private readonly Channel _channel;
		private bool _isEnabled;

		public ChannelPtzController(Channel channel)
		{
			_channel = channel;
			_channel.PermittedCapabilitiesChanged += OnChannelPermittedCapabilitiesChanged;
		}

		public event EventHandler StateChanged;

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
				OnStateChanged();
			}
		}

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
			OnStateChanged();
		}
	}
}
