/*
 * Code-behind for the investigation view; it only loads the content defined in XAML.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation
{
	/// <summary>
	/// Interaction logic for ExternalServiceInvestigationView.xaml
	/// </summary>
	public partial class ExternalServiceInvestigationView : UserControl
	{
		public ExternalServiceInvestigationView()
		{
			InitializeComponent();
		}
	}
}
