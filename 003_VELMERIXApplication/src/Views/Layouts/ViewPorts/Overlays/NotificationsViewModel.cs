using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The channel's notifications over the picture, shown while the view port's notifications
	/// are on.
	/// </summary>
	public class NotificationsViewModel : OverlayViewModel
	{
		private readonly ViewPortNotificationsController _controller;

		public NotificationsViewModel(ViewPortNotificationsController controller)
			: base(OverlayType.Notifications)
		{
			_controller = controller;
			_controller.IsEnabledChanged += (sender, e) => Update();
			Update();
		}

		private void Update()
		{
			OverlayEnabled = _controller.IsEnabled;
		}
	}
}
