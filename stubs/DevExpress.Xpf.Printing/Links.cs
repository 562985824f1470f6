// Stand-in for the DevExpress WPF printing links (TemplatedLink, PrintableControlLink, CompositeLink):
// a link renders its control into page images, which its PrintingSystem exports to PDF.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DevExpress.Xpf.Printing
{
	public abstract class TemplatedLink
	{
		protected TemplatedLink()
		{
			PaperKind = PaperKind.Letter;
			Margins = new Margins(100, 100, 100, 100);
			PrintingSystem = new PrintingSystem();
		}

		public PaperKind PaperKind { get; set; }

		public bool Landscape { get; set; }

		/// <summary>Margins in hundredths of an inch.</summary>
		public Margins Margins { get; set; }

		public PrintingSystem PrintingSystem { get; private set; }

		public abstract void CreateDocument();

		/// <summary>Page size in points (1/72 inch), turned for landscape.</summary>
		internal Size GetPageSize()
		{
			Size size;
			switch (PaperKind)
			{
				case PaperKind.A4:
					size = new Size(595.28, 841.89);
					break;
				case PaperKind.Letter:
					size = new Size(612, 792);
					break;
				default:
					throw new NotSupportedException("Paper kind " + PaperKind + " is not supported.");
			}
			return Landscape ? new Size(size.Height, size.Width) : size;
		}
	}

	/// <summary>
	/// Renders one control at 96 dpi and cuts the picture into pages of the link's printable area;
	/// a control taller than one page gives several pages, one that asks for Stretch fills one page.
	/// </summary>
	public class PrintableControlLink : TemplatedLink
	{
		private readonly IPrintableControl _control;

		public PrintableControlLink(IPrintableControl control)
		{
			_control = control ?? throw new ArgumentNullException("control");
		}

		public override void CreateDocument()
		{
			UIElement element = _control as UIElement;
			if (element == null)
				throw new InvalidOperationException("The printable control is not a UIElement.");

			Size page = GetPageSize();
			// Points to device-independent pixels (96 per inch).
			double width = (page.Width - (Margins.Left + Margins.Right) * 0.72) * 96 / 72;
			double height = (page.Height - (Margins.Top + Margins.Bottom) * 0.72) * 96 / 72;

			Size renderSize = element.RenderSize;
			IStretchPrintable stretchable = _control as IStretchPrintable;
			if (stretchable != null && stretchable.StretchToPrintableArea)
			{
				element.Measure(new Size(width, height));
				element.Arrange(new Rect(0, 0, width, height));
				element.UpdateLayout();
				renderSize = element.RenderSize;
			}
			else if (renderSize.Width <= 0 || renderSize.Height <= 0)
			{
				element.Measure(new Size(width, double.PositiveInfinity));
				element.Arrange(new Rect(0, 0, width, Math.Max(height, element.DesiredSize.Height)));
				element.UpdateLayout();
				renderSize = element.RenderSize;
			}

			PrintingSystem.Pages.Clear();
			int pixelWidth = Math.Max(1, (int)Math.Ceiling(renderSize.Width));
			int pixelHeight = Math.Max(1, (int)Math.Ceiling(renderSize.Height));
			RenderTargetBitmap bitmap = new RenderTargetBitmap(pixelWidth, pixelHeight, 96, 96, PixelFormats.Pbgra32);
			bitmap.Render(element);

			// Each page holds a slice as tall as the printable area is at the picture's width.
			int sliceHeight = Math.Max(1, (int)(pixelWidth * height / width));
			for (int top = 0; top < pixelHeight; top += sliceHeight)
			{
				int rows = Math.Min(sliceHeight, pixelHeight - top);
				CroppedBitmap slice = new CroppedBitmap(bitmap, new Int32Rect(0, top, pixelWidth, rows));
				PngBitmapEncoder encoder = new PngBitmapEncoder();
				encoder.Frames.Add(BitmapFrame.Create(slice));
				using (MemoryStream stream = new MemoryStream())
				{
					encoder.Save(stream);
					PrintingSystem.Pages.Add(new PrintedPage(stream.ToArray(), page, Margins));
				}
			}
		}
	}

	/// <summary>Joins the pages of its links, in their order, into one document.</summary>
	public class CompositeLink : TemplatedLink
	{
		private readonly List<TemplatedLink> _links;

		public CompositeLink(IEnumerable<TemplatedLink> links)
		{
			_links = links.ToList();
		}

		public override void CreateDocument()
		{
			PrintingSystem.Pages.Clear();
			foreach (TemplatedLink link in _links)
			{
				if (link.PrintingSystem.Pages.Count == 0)
					link.CreateDocument();
				PrintingSystem.Pages.AddRange(link.PrintingSystem.Pages);
			}
		}
	}
}
