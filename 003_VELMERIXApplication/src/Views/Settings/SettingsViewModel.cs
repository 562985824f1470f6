/*
 * Drives the settings dialog: it builds the list of settings pages for the current application
 * mode and starts on the first page. On save it asks every page to commit its edits, then sets a
 * true dialog result. Pages that are disposable are disposed when the dialog terminates.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Application.Views.Settings.Audio;
using VELMERIX.Application.Views.Settings.Export;
using VELMERIX.Application.Views.Settings.General;
using VELMERIX.Application.Views.Settings.HttpApi;
using VELMERIX.Application.Views.Settings.Library;
using VELMERIX.Application.Views.Settings.Usability;
using VELMERIX.Application.Views.Settings.ViewPortOverlays;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Helpers;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Settings
{
	public class SettingsViewModel : DialogViewModel
	{
		static readonly string WindowTitle = Resources.DIALOG_TITLE_Settings;

		VELMERIX.Controls.MVVM.ViewModel _active;

		public SettingsViewModel()
		{
			Title = ProductInformation.Replace(WindowTitle);
			SaveCommand = new RelayCommand(OnExecuteSaveCommand);

			var libraryService = CurrentDomain.ResolveService<LibraryService>();

			// Monitor mode shows nine pages; portable player mode drops the usability, audio and
			// HTTP API pages and uses its own general page.
			if (CurrentDomain.ApplicationMode == Domains.ApplicationMode.Monitor)
			{
				// The export pages receive the service's current defaults and a callback that
				// writes the edited settings back to the service.
				PageList = new BindingCollection<VELMERIX.Controls.MVVM.ViewModel>
					{
						new GeneralSettingsViewModel(),
						new UsabilityViewModel(),
						new ViewPortOverlaysViewModel(),
						new LibraryExportViewModel(),
						new SnapshotsExportViewModel(libraryService.DefaultSnapshotExportSettings, settings => libraryService.DefaultSnapshotExportSettings = settings),
						new VideoExportViewModel(libraryService.DefaultVideoExportSettings, settings => libraryService.DefaultVideoExportSettings = settings),
						new AudioSettingsViewModel(),
						new VideoAnalytics.VideoAnalyticsViewModel(),
						new HttpApiSettingsViewModel()
					};
			}
			else if (CurrentDomain.ApplicationMode == Domains.ApplicationMode.PortablePlayer)
			{
				PageList = new BindingCollection<VELMERIX.Controls.MVVM.ViewModel>
					{
						new Portable.Settings.General.GeneralSettingsViewModel(),
						new ViewPortOverlaysViewModel(),
						new LibraryExportViewModel(),
						new SnapshotsExportViewModel(libraryService.DefaultSnapshotExportSettings, settings => libraryService.DefaultSnapshotExportSettings = settings),
						new VideoExportViewModel(libraryService.DefaultVideoExportSettings, settings => libraryService.DefaultVideoExportSettings = settings),
						new VideoAnalytics.VideoAnalyticsViewModel(),
					};
			}

			// The first page of whichever list was built is selected initially.
			Active = PageList[0];
		}

		public ICommand SaveCommand { get; }

		public BindingCollection<VELMERIX.Controls.MVVM.ViewModel> PageList { get; set; }

		public VELMERIX.Controls.MVVM.ViewModel Active { get => _active; set => SetProperty(ref _active, value); }

		public override void Terminate()
		{
			base.Terminate();

			// Disposal happens after base termination; pages that are not IDisposable are skipped.
			PageList.OfType<IDisposable>().DisposeAll();
		}

		void OnExecuteSaveCommand(object parameter)
		{
			// Each page is cast to IChangeTracking, so every page in the list must implement it or
			// the cast throws. Pages commit in list order, before DialogResult is set.
			PageList.ToList().ForEach(vm => ((IChangeTracking)vm).AcceptChanges());

			DialogResult = true;
		}
	}
}
