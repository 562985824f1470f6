/*
 * Builds tab-separated text from a transaction's master fields and its records, and puts it on the
 * clipboard. The caller sets Records, EntriesColumns, MasterFields and the two Show flags before
 * the command runs. GetText reads them afresh on every call, so nothing is kept between copies.
 * CopyCommand passes its parameter to OnCopy, which picks the sections and hands GetText's text to
 * Clipboard.SetText. Collections left null count as empty, so an unset Records still yields the
 * title line, just with no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Application.Views.Layouts.TimeSeriesDatabases;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Generic.CopyToClipboard
{
	/// <summary>
	/// Copies a transaction as tab-separated text: its master fields (CopyDetails), its entries
	/// with a title line (CopyEntries), or both, the fields first (CopyAll).
	/// </summary>
	public class CopyToClipboardViewModel : ViewModel
	{
		public CopyToClipboardViewModel()
		{
			CopyCommand = new RelayCommand(OnCopy);
		}

		public IEnumerable<TimeSeriesDatabaseRecord> Records { get; set; }

		public IEnumerable<TimeSeriesDatabaseColumn> EntriesColumns { get; set; }

		public IEnumerable<TimeSeriesDatabaseTransactionDialogViewModel.MasterField> MasterFields { get; set; }

		public bool ShowMasterColumns { get; set; }

		public bool ShowRecordingServerIdentifier { get; set; }

		/// <summary>
		/// Takes the CopyToClipboardType to copy.
		/// </summary>
		public ICommand CopyCommand { get; }

		public string GetText(CopyToClipboardType type)
		{
			var sb = new StringBuilder();
			// The details section is written for both CopyAll and CopyDetails, with one
			// "Title<tab>Value" line per field.
			if (type == CopyToClipboardType.CopyAll || type == CopyToClipboardType.CopyDetails)
			{
				foreach (var field in MasterFields ?? Enumerable.Empty<TimeSeriesDatabaseTransactionDialogViewModel.MasterField>())
					sb.Append(field.Title).Append('\t').Append(field.Value).AppendLine();
			}

			// The blank line separates the two sections, so it is written only when both are.
			if (type == CopyToClipboardType.CopyAll)
				sb.AppendLine();

			if (type == CopyToClipboardType.CopyAll || type == CopyToClipboardType.CopyEntries)
				AppendEntries(sb);

			return sb.ToString();
		}

		private void AppendEntries(StringBuilder sb)
		{
			// Master columns repeat the master fields, so they are left out unless shown.
			var columns = (EntriesColumns ?? Enumerable.Empty<TimeSeriesDatabaseColumn>())
				.Where(x => ShowMasterColumns || !x.IsMasterColumn)
				.ToList();

			// Titles must follow the same order as the values in the record loop below. With the
			// identifier off and two kept columns, each line has four cells: start time, source,
			// column, column.
			var titles = new List<string>();
			// The recording server column (a diagnostic setting) has no text of its own.
			if (ShowRecordingServerIdentifier)
				titles.Add(nameof(TimeSeriesDatabaseRecord.RecordingServerIdentifier));
			titles.Add(Properties.Resources.STR_TimeSeriesDatabaseTransactionDialogViewModel_StartTime);
			titles.Add(Properties.Resources.STR_TimeSeriesDatabaseTransactionDialogViewModel_Source);
			titles.AddRange(columns.Select(x => x.Title));
			sb.AppendLine(string.Join("\t", titles));

			foreach (var record in Records ?? Enumerable.Empty<TimeSeriesDatabaseRecord>())
			{
				var values = new List<object>();
				if (ShowRecordingServerIdentifier)
					values.Add(record.RecordingServerIdentifier);
				values.Add(record.Time);
				values.Add(record.Source?.Title);
				// A null source and a missing data key both become null, and string.Join writes
				// null as an empty cell.
				values.AddRange(columns.Select(x => GetValue(record, x)));
				sb.AppendLine(string.Join("\t", values));
			}
		}

		private static object GetValue(TimeSeriesDatabaseRecord record, TimeSeriesDatabaseColumn column)
		{
			// Master columns read the record's MasterData and the others read DetailData. Null
			// data or an absent key yields null.
			var data = column.IsMasterColumn ? record.MasterData?.Data : record.DetailData?.Data;
			return data != null && data.TryGetValue(column.DataKey, out var value) ? value : null;
		}

		private void OnCopy(object arg)
		{
			// Any parameter that is not a CopyToClipboardType, null included, copies both
			// sections.
			var type = arg is CopyToClipboardType copyType ? copyType : CopyToClipboardType.CopyAll;
			Clipboard.SetText(GetText(type));
		}
	}
}
