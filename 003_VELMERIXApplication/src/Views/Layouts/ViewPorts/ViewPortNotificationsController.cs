using System;
using VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts;
using Quanelin.Serialization;
using Channel = VELMERIX.Application.Services.Resources.Channel;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	/// <summary>
	/// The notifications of a live channel's view port: whether they are shown over the picture,
	/// kept in the tile's persistent data. The channel's own notifications come through its
	/// Quanelin.Channel, which no client channel has yet, so none are listed.
	/// </summary>
	public class ViewPortNotificationsController
	{
		private bool _isEnabled;

		public ViewPortNotificationsController(Channel channel)
		{
		}

		public event EventHandler IsEnabledChanged;

		public bool IsEnabled
		{
			get { return _isEnabled; }
			set
			{
				if (_isEnabled == value)
					return;
				_isEnabled = value;
				IsEnabledChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Restores whether the notifications were shown. Storage without the contract leaves the
		/// controller as it is.
		/// </summary>
		public void SetPersistentData(DataContractsStorage storage)
		{
			ViewPortNotificationsControllerDataContract data = storage.Get<ViewPortNotificationsControllerDataContract>();
			if (data == null)
				return;

			IsEnabled = data.IsEnabled;
		}
	}
}
