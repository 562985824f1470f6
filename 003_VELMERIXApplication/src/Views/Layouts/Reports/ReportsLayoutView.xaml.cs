/*
 * Code-behind for the reports layout view; it only loads its XAML content.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Reports
{
	public partial class ReportsLayoutView : UserControl
	{
		#region Constructor

		public ReportsLayoutView()
		{
			InitializeComponent();
		}
		#endregion
	}
}
