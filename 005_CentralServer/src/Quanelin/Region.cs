using System;
using System.Windows;
using System.Windows.Media;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace Quanelin
{
	public unsafe partial class Region: IDisposable
	{
		/// <summary>
		/// Holds the precision value; it is 1000 unless it is set in the constructor.
		/// </summary>
		private	int _precision;
		private HRGN__* _hRgn;

		/// <summary>
		/// Creates a new Region object with default int(1000) precision
		/// </summary>
		public Region()
		{
			_precision = 1000;
			_hRgn		= null;
		}

		/// <summary>
		/// Creates a new Region object with user defined precision
		/// </summary>
		public Region(int precision)
		{
			_precision		= precision;
			_hRgn			= null;
		}

		/// <summary>
		/// Frees the HRGN object, reseting the Region to empty.
		/// </summary>
		public void Reset()
		{
			FreeHRGN();
		}

		/// <summary>
		/// Reconstruct the combined region from scratch.
		/// </summary>
		public void SetRectangles(Rect[] rectangles)
		{
			// Frees the existing region first, so the result is the union of the given rectangles
			// only. An empty array leaves the region empty, and a null array throws.
			FreeHRGN();
			for (int i = 0; i < rectangles.Length; i++)
			{
				Rect rect = rectangles[i];
				Union(GeometryCombineMode.Union, rect);
			}
		}

		/// <summary>
		/// Releases all resources used by this region.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// The HRGN is only freed on an explicit Dispose. There is no finalizer here, so an
			// undisposed region is never freed by this class.
			if (disposing)
			{
				FreeHRGN();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
