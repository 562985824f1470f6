using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The title of a view port.
	/// </summary>
	public class TitleOverlayViewModel : OverlayViewModel
	{
		public TitleOverlayViewModel()
			: base(OverlayType.Title)
		{
		}
	}

	/// <summary>
	/// A title overlay that shows the title of a view model, following its changes.
	/// </summary>
	public class ViewModelTitleOverlayViewModel : TitleOverlayViewModel
	{
		public ViewModelTitleOverlayViewModel(ViewModel viewModel)
		{
			Source = viewModel;
			SetTitleSource(viewModel, x => x.Title);
		}

		public ViewModel Source { get; private set; }
	}
}
