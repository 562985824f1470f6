// Stand-in for the picture: 005's ViewPortRendering.ViewPortSource holds only its native handle
// and has no call that gives the frame a view port shows, so the command writes the blank no-video
// image in its place; the file name, the library folder and the library entry are the
// application's own.
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using VELMERIX.Application.Domains;

namespace VELMERIX.Application.Services.Libraries.Commands
{
	/// <summary>
	/// Exports a snapshot of what a view port's render source shows into the library. It can run
	/// once both a source and a title are set.
	/// </summary>
	public class ExportViewPortSourceSnapshotCommand : ExportSnapshotCommandBase
	{
		/// <summary>
		/// The size of the blank no-video image.
		/// </summary>
		private const int BlankWidth = 640;
		private const int BlankHeight = 480;

		private ViewPortRendering.ViewPortSource _source;
		private string _title;

		public ExportViewPortSourceSnapshotCommand()
			: this(CurrentDomain.ResolveService<LibraryService>())
		{
		}

		public ExportViewPortSourceSnapshotCommand(LibraryService service)
			: base(service)
		{
		}

		public ViewPortRendering.ViewPortSource Source
		{
			get { return _source; }
			set
			{
				if (_source == value)
					return;
				_source = value;
				UpdateState();
			}
		}

		public string Title
		{
			get { return _title; }
			set
			{
				if (_title == value)
					return;
				_title = value;
				UpdateState();
			}
		}

		protected override string GetTitle()
		{
			return _title;
		}

		protected override void Execute(string title, DateTime time, SnapshotExportSettings settings)
		{
			if (_source == null || Service == null)
				return;

			ExportSnapshot(Service, CreateBlankImage, title, time, settings);
		}

		/// <summary>
		/// The no-video picture: a black image.
		/// </summary>
		private static BitmapSource CreateBlankImage()
		{
			var pixels = new byte[BlankWidth * BlankHeight];
			return BitmapSource.Create(BlankWidth, BlankHeight, 96, 96, PixelFormats.Gray8, null, pixels, BlankWidth);
		}

		private void UpdateState()
		{
			IsEnabled = _source != null && !string.IsNullOrEmpty(_title);
		}
	}
}
