// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

namespace Srv.Export
{
    public struct CArchiveTrackExportSource { }
    public struct CArchiveTrackViewPort { }
    public struct CCompositeEventEntryImagesProviderFactory
    {
        public struct CProviderData { }
    }
    public struct CEventEntryExportData
    {
        public struct CAdditionalField { }
    }
    public struct CEventEntryImage { }
    public struct CExportManagerItem { }
    public struct CViewPort { }
    public struct EventEntriesExporter { }
    public struct IExportManager { }
}
