using System.IO;
using System.Windows;
using Microsoft.Win32;

namespace VELMERIX.Application.Services.Libraries
{
	public static class LibraryServiceSettingsHelper
	{
		/// <summary>
		/// Completes where an export goes: into the settings' folder under the title when they
		/// use the library's folder, else where the user picks in a save dialog (false when the
		/// user cancels it).
		/// </summary>
		public static bool GetDestinationSettings(object sender, string title, ExportSettingsBase settings)
		{
			if (settings.UseDefaultPath)
			{
				settings.FileNameMask = title;
				return true;
			}

			var dialog = new SaveFileDialog
			{
				FileName = title,
				InitialDirectory = settings.Path,
				OverwritePrompt = false
			};
			var owner = sender is DependencyObject dependencyObject ? Window.GetWindow(dependencyObject) : null;
			if ((owner != null ? dialog.ShowDialog(owner) : dialog.ShowDialog()) != true)
			{
				return false;
			}

			settings.Path = Path.GetDirectoryName(dialog.FileName);
			settings.FileNameMask = Path.GetFileNameWithoutExtension(dialog.FileName);
			return true;
		}
	}
}
