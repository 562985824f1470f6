using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The frame rate of the stream the view port shows.
	/// </summary>
	public class FrameRateViewModel : OverlayViewModel
	{
		private double _frameRate;

		public FrameRateViewModel()
			: base(OverlayType.FrameRate)
		{
		}

		public double FrameRate
		{
			get { return _frameRate; }
			set { SetProperty(ref _frameRate, value); }
		}
	}
}
