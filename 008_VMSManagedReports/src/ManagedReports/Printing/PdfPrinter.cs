using System;
using System.Diagnostics;
using System.IO;

namespace ManagedReports.Printing
{
    /// <summary>
    /// Prints a PDF through the application that Windows opens PDF files with (its "print" verb):
    /// the data is written to a file in the temporary folder, which that application prints.
    /// </summary>
    public class PdfPrinter : IPdfPrinting
    {
        public void Print(byte[] pdfData)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(path, pdfData);
            Process.Start(new ProcessStartInfo(path) { Verb = "print", UseShellExecute = true });
        }
    }
}
