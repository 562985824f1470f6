/*
 * Code-behind for the sources pane; the constructor only loads the XAML-defined content.
 */
using VELMERIX.Common;
using System.Windows;
using System.Windows.Controls;
namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Panes
{
	public partial class SourcesPaneView : UserControl
	{
		public SourcesPaneView()
		{
			InitializeComponent();
		}
	}
}
