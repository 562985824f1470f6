using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

namespace Quanelin
{
	/// <summary>
	/// The region is a GDI region in units of 1/precision: each rectangle is scaled by the
	/// precision and combined into it.
	/// </summary>
	public unsafe partial class Region
	{
		[DllImport("gdi32.dll")]
		private static extern HRGN__* CreateRectRgn(int left, int top, int right, int bottom);

		[DllImport("gdi32.dll")]
		private static extern int CombineRgn(HRGN__* destination, HRGN__* source1, HRGN__* source2, int mode);

		[DllImport("gdi32.dll")]
		private static extern int DeleteObject(void* handle);

		private void FreeHRGN()
		{
			if (_hRgn != null)
			{
				DeleteObject(_hRgn);
				_hRgn = null;
			}
		}

		/// <summary>
		/// Combines the rectangle into the region in the given mode; the first rectangle of an empty
		/// region becomes the region.
		/// </summary>
		private void Union(GeometryCombineMode mode, Rect rect)
		{
			HRGN__* rectangle = CreateRectRgn((int)(rect.Left * _precision), (int)(rect.Top * _precision), (int)(rect.Right * _precision), (int)(rect.Bottom * _precision));
			if (_hRgn == null)
			{
				_hRgn = rectangle;
				return;
			}
			// RGN_AND 1, RGN_OR 2, RGN_XOR 3, RGN_DIFF 4.
			int combine = mode == GeometryCombineMode.Intersect ? 1 : mode == GeometryCombineMode.Xor ? 3 : mode == GeometryCombineMode.Exclude ? 4 : 2;
			CombineRgn(_hRgn, _hRgn, rectangle, combine);
			DeleteObject(rectangle);
		}
	}
}
