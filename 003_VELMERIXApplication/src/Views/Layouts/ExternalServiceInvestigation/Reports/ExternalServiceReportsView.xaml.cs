/*
 * Code-behind for a WPF user control that only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Reports
{
	public partial class ExternalServiceReportsView : UserControl
	{
		public ExternalServiceReportsView()
		{
			InitializeComponent();
		}
	}
}
