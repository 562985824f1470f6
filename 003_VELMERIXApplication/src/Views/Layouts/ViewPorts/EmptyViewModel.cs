namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	/// <summary>
	/// The view model of a tile that shows nothing.
	/// </summary>
	public class EmptyViewModel : ViewPortViewModel
	{
		public EmptyViewModel(ViewPortContainerViewModel container)
			: base(container)
		{
		}
	}
}
