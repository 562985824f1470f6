/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public partial class ValueListCriteriaView : UserControl
	{
		public ValueListCriteriaView()
		{
			InitializeComponent();
		}
	}
}
