using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The web page button that goes back to the previous address of the page.
	/// </summary>
	public class WebBrowserNavigateBackViewModel : CommandViewModel
	{
		public WebBrowserNavigateBackViewModel()
			: base(OverlayType.NavigateBackCommand)
		{
		}
	}
}
