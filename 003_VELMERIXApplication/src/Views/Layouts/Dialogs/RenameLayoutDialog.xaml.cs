using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	/// <summary>
	/// Interaction logic for RenameLayouDialog.xaml
	/// </summary>
	public partial class RenameLayouDialog : UserControl
	{
		public RenameLayouDialog()
		{
			// The view only loads its XAML and has no logic of its own.
			InitializeComponent();
		}
	}
}
