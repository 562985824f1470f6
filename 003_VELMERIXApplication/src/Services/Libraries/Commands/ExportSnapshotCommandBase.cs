using System;
using System.IO;
using System.Windows.Media.Imaging;
using VELMERIX.Application.Services.Libraries.Extensions;
using System.Windows.Input;
using VELMERIX.Controls.Behaviors;

namespace VELMERIX.Application.Services.Libraries.Commands
{
	/// <summary>
	/// Base of the commands that export a snapshot into the library. Executing hands the
	/// library's default snapshot settings to Execute(sender, parameters, settings), which by
	/// default runs Executing, Execute(title, time, settings) with GetTitle and GetTime, and
	/// Executed (cancelled when Execute threw).
	/// </summary>
	public abstract class ExportSnapshotCommandBase : IWindowCommand
	{
		private bool _isEnabled;

		protected ExportSnapshotCommandBase()
		{
		}

		protected ExportSnapshotCommandBase(LibraryService service)
		{
			Service = service;
		}

		public event EventHandler CanExecuteChanged;

		protected LibraryService Service { get; private set; }

		public bool IsEnabled
		{
			get { return _isEnabled; }
			protected set
			{
				if (_isEnabled == value)
				{
					return;
				}

				_isEnabled = value;
				CanExecuteChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The same as IsEnabled.
		/// </summary>
		protected bool CanExecute
		{
			get { return IsEnabled; }
			set { IsEnabled = value; }
		}

		bool ICommand.CanExecute(object parameter)
		{
			return IsEnabled;
		}

		void ICommand.Execute(object parameter)
		{
			((IWindowCommand)this).Execute(null, parameter);
		}

		bool IWindowCommand.CanExecute(object sender, object parameter)
		{
			return IsEnabled;
		}

		void IWindowCommand.Execute(object sender, object parameter)
		{
			if (!IsEnabled)
			{
				return;
			}

			Execute(sender, parameter, Service?.DefaultSnapshotExportSettings);
		}

		protected virtual void Execute(object sender, object parameters, SnapshotExportSettings settings)
		{
			Executing();
			bool cancelled = true;
			try
			{
				Execute(GetTitle(), GetTime(), settings);
				cancelled = false;
			}
			finally
			{
				Executed(cancelled);
			}
		}

		protected virtual string GetTitle()
		{
			return string.Empty;
		}

		protected virtual DateTime GetTime()
		{
			return DateTime.UtcNow;
		}

		protected virtual void Executing()
		{
		}

		protected virtual void Execute(string title, DateTime time, SnapshotExportSettings settings)
		{
		}

		protected virtual void Executed(bool cancelled)
		{
		}

		/// <summary>
		/// Writes the picture into the library under the snapshot settings' folder and name mask and
		/// adds it to the library (the control panel's and the view port's snapshot commands, the
		/// library's archive snapshot).
		/// </summary>
		internal static void ExportSnapshot(LibraryService library, Func<BitmapSource> picture, string title, DateTime time, SnapshotExportSettings settings)
		{
			if (settings == null)
				settings = library.DefaultSnapshotExportSettings;

			// Only raster formats can hold a screenshot; other output types end the command
			// silently.
			if (settings.OutputType != Quanelin.Export.ExportOutputType.Png && settings.OutputType != Quanelin.Export.ExportOutputType.Jpg)
				return;

			var fileName = settings.UseDefaultPath ? library.DefaultPath : settings.Path;
			fileName = Path.Combine(fileName, settings.FileNameMask);
			fileName = Path.ChangeExtension(fileName, settings.OutputType.GetFileExtension());
			// The extension is set before the pattern is expanded, so a title containing a dot
			// cannot be taken for the extension and replaced.
			fileName = LibraryService.FormatPatternString(fileName, title, time);
			// The mask may name an existing file; a free name is picked here so an earlier
			// snapshot is never overwritten by FileMode.Create below.
			fileName = LibraryService.GetNonexistentPath(fileName);
			// The target folder is created before the file stream opens, since FileStream does not
			// create folders.
			LibraryService.CreatePath(fileName);

			var image = picture();
			using(var fileStream = new FileStream(fileName, FileMode.Create))
			{
				BitmapEncoder encoder;
				// Every type other than Png gets the JPEG encoder; this relies on the check above
				// letting only Png and Jpg through.
				if (settings.OutputType != Quanelin.Export.ExportOutputType.Png)
					encoder = new JpegBitmapEncoder();
				else
					encoder = new PngBitmapEncoder();
				encoder.Frames.Add(BitmapFrame.Create(image));
				encoder.Save(fileStream);
			}

			// The file is registered in the library only after the encoder has finished writing
			// it.
			library.AddItem(fileName, true);
		}
	}
}
