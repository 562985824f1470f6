/*
 * Converts a small PNG with ImageToPdfConverter and reopens the resulting bytes with PdfSharp, to
 * check that the PDF has one page shaped like the picture.
 */
using System;
using System.IO;
using ManagedReports.Snapshots;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace VELMERIX.Tests.VMSManagedReports
{
    public class ImageToPdfConverterTests
    {
        // A red PNG picture, 4 pixels wide and 2 high.
        private const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAQAAAACCAIAAADwyuo0AAAAEElEQVR4nGP4z8AARwzIHABvqgf5gNwAKAAAAABJRU5ErkJggg==";

        [Fact]
        public void PictureBecomesOnePageOfItsOwnShape()
        {
            byte[] pdf = ImageToPdfConverter.Convert(Convert.FromBase64String(Png));

            // Import mode is enough to read the page count and page sizes from the returned bytes.
            using (PdfDocument document = PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Import))
            {
                Assert.Equal(1, document.PageCount);
                PdfPage page = document.Pages[0];
                // Width over height must equal 2 to three decimal places, matching the picture's
                // proportions whatever page size in points the converter picks.
                Assert.Equal(2.0, page.Width.Point / page.Height.Point, 3);
            }
        }
    }
}
