using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	/// <summary>
	/// The view of AboutViewModel.
	/// </summary>
	public partial class AboutView : UserControl
	{
		public AboutView()
		{
			InitializeComponent();
		}
	}
}
