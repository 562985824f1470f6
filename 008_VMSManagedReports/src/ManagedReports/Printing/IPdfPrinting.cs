namespace ManagedReports.Printing
{
    /// <summary>
    /// Prints a PDF document; the view that owns the library hands one in.
    /// </summary>
    public interface IPdfPrinting
    {
        void Print(byte[] pdfData);
    }
}
