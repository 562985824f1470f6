/*
 * Contract to add PdfImageEntry items and to write the result to a path.
 */
namespace Quanelin.Export
{

    public interface IEventEntriesPdf
    {
        void AddEntry(PdfImageEntry entry);
        void WriteToFile(string path);
    }
}
