using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation
{
	/// <summary>
	/// Interaction logic for SourceSelectionButton.xaml
	/// </summary>
	public partial class SourceSelectionButton : UserControl
	{
		/// <summary>
		/// Only loads the XAML; there is no logic here.
		/// </summary>
		public SourceSelectionButton()
		{
			InitializeComponent();
		}
	}
}
