using VELMERIX.Shared.Visibility;
using ViewPortRendering;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The digital PTZ controls over the picture, shown while digital PTZ is on: a drag pans the
	/// part shown or selects the region to show (NavigationMode, which the toolbar switches), and
	/// the zoom control (shown as the settings say) zooms it.
	/// </summary>
	public class DigitalPtzOverlayViewModel : OverlayViewModel
	{
		private readonly DigitalPtzController _controller;
		private DigitalPtzNavigationMode _navigationMode;
		private bool _isZoomVisible;

		public DigitalPtzOverlayViewModel(OverlayVisibilityController visibilityController, DigitalPtzController controller)
			: base(OverlayType.DigitalPtzControlsPanel)
		{
			_controller = controller;
			_controller.StateChanged += (sender, e) => Update();
			visibilityController.Register(new OverlayVisibilityConsumer(OverlayType.DigitalPtzOverlayZoom, x => IsZoomVisible = x.OverlayVisible));
			Update();
		}

		public DigitalPtzNavigationMode NavigationMode
		{
			get { return _navigationMode; }
			set { SetProperty(ref _navigationMode, value); }
		}

		public bool IsZoomVisible
		{
			get { return _isZoomVisible; }
			private set { SetProperty(ref _isZoomVisible, value); }
		}

		/// <summary>
		/// 0 shows the whole picture; the part shown keeps its centre.
		/// </summary>
		public double Zoom
		{
			get { return _controller.Position.Zoom; }
			set
			{
				PtzPosition position = _controller.Position;
				_controller.Position = new PtzPosition(position.Pan, position.Tilt, value);
			}
		}

		private void Update()
		{
			OverlayEnabled = _controller.IsEnabled;
			RaisePropertyChanged(nameof(Zoom));
		}
	}
}
