/*
 * Exports a report to a PDF file through a dialog. The constructor proposes a file in the user's
 * personal folder, named after the report's date range. The browse command lets the user pick
 * another path in a save dialog. Accepting renders the report's chart with its section dividers
 * and writes it, with the counters' names, to ExportPath. Every change of ExportPath also decides
 * whether the dialog can be accepted.
 */
using System;
using System.IO;
using System.Linq;
using ManagedReports.Charts;
using Microsoft.Win32;
using VELMERIX.Application.Properties;
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;
using VMSManagedReports;

namespace VELMERIX.Application.Views.Layouts.Reports
{
	/// <summary>
	/// Exports a generated counters report to a PDF file: its chart, the table of its values and the
	/// names of its counters below the chart.
	/// </summary>
	public class ExportReportDialogViewModel : DialogViewModel
	{
		#region Private fields

		/// <summary>
		/// The report being exported, read only when the export is accepted.
		/// </summary>
		private readonly ReportViewModel _report;
		private string _exportPath;
		#endregion

		#region Constructor

		public ExportReportDialogViewModel(ReportViewModel report)
		{
			_report = report;
			Title = Resources.ExportReportDialogViewModel_Title;
			// The default name follows the pattern "yyyy-MM-dd - yyyy-MM-dd.pdf", taken from the
			// report's From and Till.
			ExportPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
				string.Format("{0:yyyy-MM-dd} - {1:yyyy-MM-dd}.pdf", report.From, report.Till));
			BrowseFileCommand = new WindowRelayCommand(OnBrowseFile);
		}
		#endregion

		#region Public properties

		public string ExportPath
		{
			get { return _exportPath; }
			set
			{
				// A null, empty or whitespace path disables accepting, so the export never runs
				// without a path.
				if (SetProperty(ref _exportPath, value))
					CanAccept = !string.IsNullOrWhiteSpace(value);
			}
		}

		public IWindowCommand BrowseFileCommand { get; private set; }
		#endregion

		#region Protected methods

		protected override void OnAccept()
		{
			var template = new CountersReportTemplate
			{
				ChartDataSource = _report.ChartDataSource,
				VisualizationSectionDividers = _report.VisualizationSectionDividers
			};
			// Counter names go in the order of the report's counters. If ExportPdf throws,
			// DialogResult is never set and the dialog stays open.
			template.ExportPdf(ExportPath, _report.Counters.Select(counter => counter.Name).ToList());

			DialogResult = true;
		}
		#endregion

		#region Private methods

		private void OnBrowseFile(object sender, object parameters)
		{
			// The dialog starts at the current path, and OverwritePrompt asks before an existing
			// file is replaced.
			var dialog = new SaveFileDialog
			{
				Title = Resources.ExportReportDialogViewModel_OnBrowseFile_Choose_File_To_Save,
				Filter = Resources.ExportReportDialogViewModel_OnBrowseFile_PDF_FileFilter + " (*.pdf)|*.pdf",
				FileName = Path.GetFileName(ExportPath),
				InitialDirectory = Path.GetDirectoryName(ExportPath),
				OverwritePrompt = true
			};

			// ShowDialog returns a nullable bool. Cancelling or closing the dialog leaves
			// ExportPath as it was.
			if (dialog.ShowDialog() == true)
				ExportPath = dialog.FileName;
		}
		#endregion
	}
}
