using System.Windows.Controls;

namespace VELMERIX.Application.Views.Settings.General
{
	/// <summary>
	/// Interaction logic for GeneralSettingsView.xaml
	/// </summary>
	public partial class GeneralSettingsView : UserControl
	{
		/// <summary>
		/// Code-behind only loads the XAML markup and adds no logic.
		/// </summary>
		public GeneralSettingsView()
		{
			InitializeComponent();
		}
	}
}
