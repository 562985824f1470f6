using System;
using System.Windows.Media.Imaging;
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
		/// Writes the picture into the library as the control panel's snapshot command does (the
		/// view port's snapshot command and the library's archive snapshot share its export).
		/// </summary>
		internal static void ExportSnapshot(LibraryService library, Func<BitmapSource> picture, string title, DateTime time, SnapshotExportSettings settings)
		{
			var command = new ExportControlPanelSnapshotCommand(library) { ScreenshotExporter = new PictureScreenshot(picture) };
			command.Execute(title, time, settings);
		}

		private class PictureScreenshot : IExportControlPanelScreenshot
		{
			private readonly Func<BitmapSource> _picture;

			public PictureScreenshot(Func<BitmapSource> picture)
			{
				_picture = picture;
			}

			public BitmapSource ExportScreenshot()
			{
				return _picture();
			}
		}
	}
}
