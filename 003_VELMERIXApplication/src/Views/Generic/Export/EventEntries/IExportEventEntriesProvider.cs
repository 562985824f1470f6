/*
 * Supplies a title, a flag for available entries, and the event entries to export.
 */
using Quanelin.Export;

namespace VELMERIX.Application.Views.Generic.Export.EventEntries {
    public interface IExportEventEntriesProvider {
		
		string ExportTitle { get; }
		
		bool HaveExportEventEntries { get; }
		
		EventEntriesExportData GetExportEventEntries();
    }
}
