/*
 * Code-behind that only loads this dialog's XAML layout.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	public partial class IconSelectionDialogView : UserControl
	{
		public IconSelectionDialogView()
		{
			InitializeComponent();
		}
	}
}
