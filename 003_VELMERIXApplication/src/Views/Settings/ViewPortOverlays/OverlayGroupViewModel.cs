/*
 * Carries only a title; overlays given the same instance share that group.
 */
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Settings.ViewPortOverlays
{
	public class OverlayGroupViewModel : ViewModel
	{
		#region Constructors
		
		public OverlayGroupViewModel(string title)
		{
			Title = title;
		}

		#endregion
	}
}
