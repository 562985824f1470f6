using System.Windows.Controls;

namespace VELMERIX.Application.Views.Settings.Library
{
	/// <summary>
	/// Interaction logic for LibraryExportView.xaml
	/// </summary>
	public partial class LibraryExportView : UserControl
	{
		/// <summary>
		/// Code-behind only loads the XAML markup and adds no logic.
		/// </summary>
		public LibraryExportView()
		{
			InitializeComponent();
		}
	}
}
