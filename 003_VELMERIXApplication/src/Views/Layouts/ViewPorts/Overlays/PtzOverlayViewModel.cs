using Quanelin;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The PTZ controls over the picture, shown while the view port's PTZ controls are on: the
	/// zoom, focus and iris controls each show as the settings say and only where the user may use
	/// that operation of the channel.
	/// </summary>
	public class PtzOverlayViewModel : OverlayViewModel
	{
		private readonly ChannelPtzController _controller;
		private bool _isZoomShown;
		private bool _isFocusShown;
		private bool _isIrisShown;

		public PtzOverlayViewModel(OverlayVisibilityController visibilityController, ChannelPtzController controller)
			: base(OverlayType.PtzOverlay)
		{
			_controller = controller;
			_controller.StateChanged += (sender, e) => Update();
			visibilityController.Register(new OverlayVisibilityConsumer(OverlayType.PtzOverlayZoom, x =>
			{
				_isZoomShown = x.OverlayVisible;
				Update();
			}));
			visibilityController.Register(new OverlayVisibilityConsumer(OverlayType.PtzOverlayFocus, x =>
			{
				_isFocusShown = x.OverlayVisible;
				Update();
			}));
			visibilityController.Register(new OverlayVisibilityConsumer(OverlayType.PtzOverlayIris, x =>
			{
				_isIrisShown = x.OverlayVisible;
				Update();
			}));
			Update();
		}

		public bool IsZoomVisible => _isZoomShown && _controller.Capabilities.HasFlag(ChannelCapabilities.Zoom);

		public bool IsFocusVisible => _isFocusShown && _controller.Capabilities.HasFlag(ChannelCapabilities.Focus);

		public bool IsIrisVisible => _isIrisShown && _controller.Capabilities.HasFlag(ChannelCapabilities.Iris);

		private void Update()
		{
			OverlayEnabled = _controller.IsEnabled;
			RaisePropertyChanged(nameof(IsZoomVisible));
			RaisePropertyChanged(nameof(IsFocusVisible));
			RaisePropertyChanged(nameof(IsIrisVisible));
		}
	}
}
