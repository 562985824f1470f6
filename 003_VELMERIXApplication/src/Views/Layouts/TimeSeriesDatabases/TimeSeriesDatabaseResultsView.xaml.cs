/*
 * Code-behind for the results view; it only loads the XAML-defined content.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
	public partial class TimeSeriesDatabaseResultsView : UserControl
	{
		public TimeSeriesDatabaseResultsView()
		{
			InitializeComponent();
		}
	}
}
