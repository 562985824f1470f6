namespace ManagedReports.Printing
{
    /// <summary>
    /// Prints a PDF document; the library prints through one (a PdfPrinter unless its owner sets another).
    /// </summary>
    public interface IPdfPrinting
    {
        void Print(byte[] pdfData);
    }
}
