using VELMERIX.Application.Services.Resources;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// Whether the channel of the view port records (or fails to).
	/// </summary>
	public class RecordingStatusViewModel : OverlayViewModel
	{
		private RecordingStatus _status;

		public RecordingStatusViewModel()
			: base(OverlayType.RecordingStatus)
		{
		}

		public RecordingStatus Status
		{
			get { return _status; }
			set { SetProperty(ref _status, value); }
		}
	}
}
