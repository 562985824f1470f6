using VELMERIX.Application.Services.Resources;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// Whether the channel of the view port detects motion.
	/// </summary>
	public class MotionDetectionStatusViewModel : OverlayViewModel
	{
		private MotionDetectionStatus _status;

		public MotionDetectionStatusViewModel()
			: base(OverlayType.MotionDetectionStatus)
		{
		}

		public MotionDetectionStatus Status
		{
			get { return _status; }
			set { SetProperty(ref _status, value); }
		}
	}
}
