namespace Quanelin.Export
{
    /// <summary>
    /// One image entry written into an event entries PDF through IEventEntriesPdf.AddEntry.
    /// </summary>
    public class PdfImageEntry
    {
    }
}
