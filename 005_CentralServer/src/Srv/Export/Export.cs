// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

namespace Srv.Export
{
    public struct CArchiveTrackExportSource { }
    public struct CArchiveTrackViewPort { }
    public partial struct CCompositeEventEntryImagesProviderFactory
    {
        public struct CProviderData { }
    }
    public partial struct CEventEntryExportData
    {
        public struct CAdditionalField { }
    }
    public struct CEventEntryImage { }
    public struct CViewPort { }
    public struct EventEntriesExporter { }
    public struct IExportManager { }
}
