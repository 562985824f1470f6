using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Reports
{
	/// <summary>
	/// The view of ExportReportDialogViewModel.
	/// </summary>
	public partial class ExportReportDialogView : UserControl
	{
		public ExportReportDialogView()
		{
			InitializeComponent();
		}
	}
}
