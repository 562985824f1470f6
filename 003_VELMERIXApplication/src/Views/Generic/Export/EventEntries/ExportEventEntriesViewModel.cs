using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Quanelin.Export;
using VELMERIX.Common;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Generic.Export.EventEntries
{
	/// <summary>
	/// Exports the entries a list shows (its EntriesProvider) to a comma-separated file the user
	/// picks: the provider's named time, title and source columns, then its additional fields.
	/// </summary>
	public class ExportEventEntriesViewModel : ViewModel
	{
		private const string CsvFormat = "CSV";

		private IExportEventEntriesProvider _entriesProvider;

		public ExportEventEntriesViewModel()
		{
			Title = string.Format(Properties.Resources.STR_ExportEventEntriesViewModel_ExportAsFormat, CsvFormat);
			ExportCommand = new WindowRelayCommand(OnExport, (sender, parameter) => EntriesProvider?.HaveExportEventEntries == true);
		}

		public IExportEventEntriesProvider EntriesProvider
		{
			get => _entriesProvider;
			set => SetProperty(ref _entriesProvider, value);
		}

		public WindowRelayCommand ExportCommand { get; }

		private void OnExport(object sender, object parameter)
		{
			var dialog = new SaveFileDialog
			{
				Title = Title,
				FileName = EntriesProvider.ExportTitle,
				Filter = DialogFileFilterHelper.CreateFilter(CsvFormat, "*.csv"),
				OverwritePrompt = true
			};
			if (dialog.ShowDialog() != DialogResult.OK)
				return;

			File.WriteAllText(dialog.FileName, ToCsv(EntriesProvider.GetExportEventEntries()), Encoding.UTF8);
		}

		/// <summary>
		/// One line of headers and one per entry; a column whose header is empty is left out, and the
		/// additional fields are the first entry's, matched by title.
		/// </summary>
		internal static string ToCsv(EventEntriesExportData data)
		{
			var columns = new List<KeyValuePair<string, Func<EventEntryExportData, string>>>();
			if (!string.IsNullOrEmpty(data.TimeColumn))
				columns.Add(new KeyValuePair<string, Func<EventEntryExportData, string>>(data.TimeColumn, x => x.Time.ToString("s")));
			if (!string.IsNullOrEmpty(data.TitleColumn))
				columns.Add(new KeyValuePair<string, Func<EventEntryExportData, string>>(data.TitleColumn, x => x.Title));
			if (!string.IsNullOrEmpty(data.SourceColumn))
				columns.Add(new KeyValuePair<string, Func<EventEntryExportData, string>>(data.SourceColumn, x => x.SourceTitle));
			foreach (var field in data.FirstOrDefault()?.AdditionalFields ?? new List<EventEntryExportData.AdditionaField>())
			{
				string title = field.Title;
				columns.Add(new KeyValuePair<string, Func<EventEntryExportData, string>>(title, x => x.AdditionalFields.FirstOrDefault(f => f.Title == title)?.Value));
			}

			var text = new StringBuilder();
			text.AppendLine(string.Join(",", columns.Select(x => Quote(x.Key))));
			foreach (var entry in data)
				text.AppendLine(string.Join(",", columns.Select(x => Quote(x.Value(entry)))));
			return text.ToString();
		}

		private static string Quote(string value)
		{
			value = value ?? string.Empty;
			return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
		}
	}
}
