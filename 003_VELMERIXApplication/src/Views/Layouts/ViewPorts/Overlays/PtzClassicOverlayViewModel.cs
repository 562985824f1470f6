using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The classic PTZ controls (beside the picture), shown while the view port's PTZ controls are on.
	/// </summary>
	public class PtzClassicOverlayViewModel : OverlayViewModel
	{
		private readonly ChannelPtzController _controller;

		public PtzClassicOverlayViewModel(OverlayVisibilityController visibilityController, ChannelPtzController controller)
			: base(OverlayType.PtzClassicOverlay)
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
