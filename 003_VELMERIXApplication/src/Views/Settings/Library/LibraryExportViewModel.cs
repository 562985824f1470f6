/*
 * Backs the library export settings page: it loads the library service's default path and
 * default-path flag into bindable properties, lets the user pick a folder, and writes both values
 * back to the service only when AcceptChanges is called. Until then, edits stay in the view model.
 */
using System.ComponentModel;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.MVVM;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace VELMERIX.Application.Views.Settings.Library
{
	public class LibraryExportViewModel : ViewModel, IChangeTracking
	{
		static readonly string WindowTitle = Resources.STR_LibraryExportViewModel_WindowTitle;

		readonly LibraryService _service;

		string _libraryPath;
		bool _invalidPath;
		bool _showSaveFileDialog;

		public LibraryExportViewModel()
		{
			_service = CurrentDomain.ResolveService<LibraryService>();

			Title = WindowTitle;
			LibraryPath = _service.DefaultPath;

			BrowseCommand = new WindowRelayCommand(OnBrowse);

			// The checkbox is the inverse of the service flag, so using the default path means no
			// save dialog is shown.
			ShowSaveFileDialog = !_service.UseDefaultPath;
		}

		public string LibraryPath
		{
			get => _libraryPath;
			set
			{
				// Validity is computed before the value is stored, so the IsValidPath change is
				// raised before the LibraryPath change.
				IsValidPath = value.IsValidFilePath(false);

				SetProperty(ref _libraryPath, value);
			}
		}

		public bool IsValidPath { get => _invalidPath; set => SetProperty(ref _invalidPath, value); }

		public WindowRelayCommand BrowseCommand { get; private set; }

		public bool ShowSaveFileDialog
		{
			get => _showSaveFileDialog;
			set => SetProperty(ref _showSaveFileDialog, value);
		}

		public void AcceptChanges()
		{
			_service.DefaultPath = LibraryPath;
			_service.UseDefaultPath = !ShowSaveFileDialog;
		}

		public bool IsChanged => false;

		void OnBrowse(object sender, object parameters)
		{
			var win32Parent = new Win32WindowWrapper(sender);

			using (var dlg = new CommonOpenFileDialog())
			{
				dlg.InitialDirectory = LibraryPath;
				dlg.IsFolderPicker = true;

				// A cancelled dialog returns early and keeps the current path.
				if (dlg.ShowDialog(win32Parent.Handle) != CommonFileDialogResult.Ok)
				{
					return;
				}

				LibraryPath = dlg.FileName;
			}
		}
	}
}
