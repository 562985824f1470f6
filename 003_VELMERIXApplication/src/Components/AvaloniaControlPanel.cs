// Stand-in for the control panel view drawn with Avalonia UI (the plug-in directory App.xaml.cs
// names), which is not served for this program: a plain WPF items control that shows the
// panel's view items and gives a picture of itself for the snapshot export.
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace VELMERIX.Application.Components
{
	public class AvaloniaControlPanel : ItemsControl
	{
		/// <summary>
		/// The control as it is drawn now, at least one pixel wide and high.
		/// </summary>
		public BitmapSource ExportScreenshot()
		{
			var width = Math.Max(1, (int)Math.Ceiling(ActualWidth));
			var height = Math.Max(1, (int)Math.Ceiling(ActualHeight));
			var bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
			bitmap.Render(this);
			return bitmap;
		}
	}
}
