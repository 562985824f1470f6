using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The PTZ toolbar, shown while the view port's PTZ controls are on.
	/// </summary>
	public class PtzToolbarViewModel : OverlayViewModel
	{
		private readonly ChannelPtzController _controller;

		public PtzToolbarViewModel(OverlayVisibilityController visibilityController, ChannelPtzController controller)
			: base(OverlayType.PtzToolbar)
		{
			_controller = controller;
			_controller.StateChanged += (sender, e) => Update();
			Update();
		}

		private void Update()
		{
			OverlayEnabled = _controller.IsEnabled;
		}
	}
}
