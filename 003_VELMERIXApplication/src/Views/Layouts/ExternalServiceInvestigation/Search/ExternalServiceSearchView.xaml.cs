/*
 * Code-behind for the external-service search view; the constructor only loads the XAML.
 */
using VELMERIX.Application.Views.Generic.SearchCriterias;
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public partial class ExternalServiceSearchView : UserControl
	{
		public ExternalServiceSearchView()
		{
			InitializeComponent();
		}
	}
}
