using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Common.Extensions;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Foregrounds
{
	/// <summary>
	/// The live tab: the layouts (a LayoutViewModel, the frame's media view model) in live mode.
	/// </summary>
	public class LiveViewModel : ForegroundViewModel
	{
		public LiveViewModel(ForegroundsViewModel owner)
			: base(owner, OverlayType.LayoutChangeArea)
		{
			Title = Resources.STR_LiveViewModel_Title;
			ToolTipTitle = Resources.STR_LiveViewModel_LiveViewModel_ToolTipTitle;
			ToolTipDescription = Resources.STR_LiveViewModel_LiveViewModel_ToolTipDescription;
			Icon = "LiveIcon";
			IsVisible = true;

			Layout = new LayoutViewModel();
			// One empty tile until a layout is chosen.
			Layout.ActivateLayout(new Layout(null));
			ViewModel = Layout;
		}

		public LayoutViewModel Layout { get; }

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (!disposing)
				return;

			Layout.SafeDispose();
		}
	}
}
