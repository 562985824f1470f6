using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The bit rate of the stream the view port shows, in the units the stream status gives.
	/// </summary>
	public class BitrateViewModel : OverlayViewModel
	{
		private int _bitrate;

		public BitrateViewModel()
			: base(OverlayType.Bitrate)
		{
		}

		public int Bitrate
		{
			get { return _bitrate; }
			set { SetProperty(ref _bitrate, value); }
		}
	}
}
