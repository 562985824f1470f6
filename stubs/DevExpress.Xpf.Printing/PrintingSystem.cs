// Stand-in for DevExpress.Xpf.Printing's PrintingSystem: holds a link's pages and writes them to a
// PDF file through PDFsharp.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace DevExpress.Xpf.Printing
{
	public class PrintingSystem
	{
		internal List<PrintedPage> Pages { get; } = new List<PrintedPage>();

		/// <summary>
		/// One PDF page per page of the document, the picture scaled to fit inside the margins and
		/// kept in proportion.
		/// </summary>
		public void ExportToPdf(string filePath)
		{
			if (Pages.Count == 0)
				throw new InvalidOperationException("The document has no pages; call CreateDocument first.");

			using (PdfDocument document = new PdfDocument())
			{
				foreach (PrintedPage printedPage in Pages)
				{
					PdfPage page = document.AddPage();
					page.Width = XUnit.FromPoint(printedPage.Size.Width);
					page.Height = XUnit.FromPoint(printedPage.Size.Height);
					using (XGraphics graphics = XGraphics.FromPdfPage(page))
					using (MemoryStream stream = new MemoryStream(printedPage.Image))
					using (XImage image = XImage.FromStream(stream))
					{
						double left = printedPage.Margins.Left * 0.72;
						double top = printedPage.Margins.Top * 0.72;
						double areaWidth = printedPage.Size.Width - left - printedPage.Margins.Right * 0.72;
						double areaHeight = printedPage.Size.Height - top - printedPage.Margins.Bottom * 0.72;
						// Picture pixels are at 96 dpi: 0.75 point each.
						double scale = Math.Min(1.0, Math.Min(areaWidth / (image.PixelWidth * 0.75), areaHeight / (image.PixelHeight * 0.75)));
						graphics.DrawImage(image, left, top, image.PixelWidth * 0.75 * scale, image.PixelHeight * 0.75 * scale);
					}
				}
				document.Save(filePath);
			}
		}
	}

	/// <summary>One page: a PNG picture, the page size in points and the margins.</summary>
	internal class PrintedPage
	{
		public PrintedPage(byte[] image, System.Windows.Size size, Margins margins)
		{
			Image = image;
			Size = size;
			Margins = margins;
		}

		public byte[] Image { get; private set; }

		public System.Windows.Size Size { get; private set; }

		public Margins Margins { get; private set; }
	}
}
