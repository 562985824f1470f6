using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	/// <summary>
	/// Interaction logic for CopyLibraryItemsView.xaml
	/// </summary>
	public partial class CopyLibraryItemsView : UserControl
	{
		public CopyLibraryItemsView()
		{
			InitializeComponent();
		}
	}
}
