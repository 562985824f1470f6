using VELMERIX.Shared.Visibility;
using ViewPortRendering;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The whole picture of the render source in small, with the part digital PTZ shows marked;
	/// shown while digital PTZ is on and zoomed in.
	/// </summary>
	public class DigitalPtzPictureInPictureViewModel : OverlayViewModel
	{
		private readonly DigitalPtzController _controller;

		public DigitalPtzPictureInPictureViewModel(ViewPortSource renderSource, DigitalPtzController controller)
			: base(OverlayType.DigitalPtzOverlayPictureInPicture)
		{
			RenderSource = renderSource;
			_controller = controller;
			_controller.StateChanged += (sender, e) => Update();
			Update();
		}

		public ViewPortSource RenderSource { get; private set; }

		public PtzPosition Position => _controller.Position;

		private void Update()
		{
			OverlayEnabled = _controller.IsEnabled && _controller.Position.Zoom > 0;
			RaisePropertyChanged(nameof(Position));
		}
	}
}
