namespace Quanelin.Export
{
    /// <summary>
    /// One view port of a video export (the native Srv.Export.CViewPort). The application's view
    /// ports hand it to the export code; nothing reads or fills its fields.
    /// </summary>
    public class ExportViewPort
    {
    }
}
