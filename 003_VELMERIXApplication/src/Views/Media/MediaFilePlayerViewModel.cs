using VELMERIX.Application.Views.Layouts;

namespace VELMERIX.Application.Views.Media
{
	/// <summary>
	/// A player of media files (not of a server's archive): their pictures carry no recording time,
	/// so its view ports draw no date and time.
	/// </summary>
	public class MediaFilePlayerViewModel : PlayerViewModel
	{
	}
}
