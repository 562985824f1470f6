using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace ManagedReports.Snapshots
{
    public static class ImageToPdfConverter
    {
        /// <summary>
        /// Puts a JPEG, PNG or BMP picture on one PDF page of the picture's own size, at its own
        /// resolution, and returns the PDF file's bytes.
        /// </summary>
        public static byte[] Convert(byte[] imageData)
        {
            using (MemoryStream imageStream = new MemoryStream(imageData))
            using (XImage image = XImage.FromStream(imageStream))
            using (PdfDocument document = new PdfDocument())
            {
                PdfPage page = document.AddPage();
                page.Width = XUnit.FromPoint(image.PointWidth);
                page.Height = XUnit.FromPoint(image.PointHeight);
                using (XGraphics graphics = XGraphics.FromPdfPage(page))
                {
                    graphics.DrawImage(image, 0, 0, image.PointWidth, image.PointHeight);
                }

                using (MemoryStream pdfStream = new MemoryStream())
                {
                    document.Save(pdfStream, false);
                    return pdfStream.ToArray();
                }
            }
        }
    }
}
