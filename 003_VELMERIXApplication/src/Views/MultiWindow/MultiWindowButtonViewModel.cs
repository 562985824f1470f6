/*
 * View model for a button that opens a child frame on another monitor. ShowMonitorsCommand
 * remembers the clicked frame and opens the monitor popup, which reads Monitors afresh. Choosing
 * an available monitor through SelectedMonitor closes the popup and asks the window service to
 * open a child frame for that frame on the chosen display. Monitors also replaces the service's
 * display list when the number of displays has changed.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Common;
using VELMERIX.Controls;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.MultiWindow
{
    public class MultiWindowButtonViewModel : ViewModel
    {
        private readonly WindowService _windowService;
        private bool _showMonitorsPopup;
        private MonitorInfo _selectedMonitor;

        public MultiWindowButtonViewModel()
        {
            _windowService = Domains.CurrentDomain.ResolveService<WindowService>();

            LayoutAppearanceService overlayService = Domains.CurrentDomain.ResolveService<LayoutAppearanceService>();
            // Read once at construction, so later changes to the overlay mode are not reflected.
            OverlayVisible = overlayService.GetOverlayVisibilityMode(OverlayType.MonitorTitle) != OverlayVisibilityMode.Never;

            ShowMonitorsCommand = new RelayCommand(OnShowMonitorsCommand);
            IdentifyCommand = new RelayCommand(OnIdentifyCommand);
            AdvancedSettingsCommand = new RelayCommand(OnAdvancedSettingsCommand);
        }

        public bool OverlayVisible { get; private set; }

        public ICommand ShowMonitorsCommand { get; private set; }

        public ICommand IdentifyCommand { get; private set; }

        public ICommand AdvancedSettingsCommand { get; private set; }

        public bool ShowMonitorsPopup
        {
            get
            {
                return _showMonitorsPopup;
            }
            set
            {
                SetProperty(ref _showMonitorsPopup, value, nameof(ShowMonitorsPopup));
            }
        }

        public BindingCollection<MonitorInfo> Monitors
        {
            get
            {
                // Each read queries the current displays, so a popup bound to this sees monitors
                // connected or removed since the last read.
                var newDisplays = _windowService.GetDisplaysInfo().NormalizeDisplaysCoordinates();

                // Only a change in count is detected. A display swapped for another keeps the
                // count and leaves the service's list as it was.
                if (_windowService.Displays.Count != newDisplays.Count)
                {
                    Ralsavel.Diagnostics.Trace.Write($"Detected changes in displays count - Now: {newDisplays.Count}; Before: {_windowService.Displays.Count}");

                    _windowService.Displays = new BindingCollection<MonitorInfo>(newDisplays);
                }

                // A new collection is returned on every read, separate from the service's list.
                return new BindingCollection<MonitorInfo>(newDisplays);
            }
        }

        public MonitorInfo SelectedMonitor
        {
            get
            {
                return _selectedMonitor;
            }
            set
            {
                // IsAvailable is nullable, so both false and null reject the monitor, and the
                // selection is left unchanged.
                if (value == null || value.IsAvailable != true)
                    return;
                
                // Picking the monitor that is already selected changes nothing, so no frame is
                // opened again for it.
                if (!SetProperty(ref _selectedMonitor, value, nameof(SelectedMonitor)))
                    return;
                
                ShowMonitorsPopup = false;
                if (!_windowService.OpenChildFrame(value.DisplayIdentifier, ClickedWindow))
                {
                    Ralsavel.Diagnostics.Trace.Write("Unable open a frame in Display " + value.DisplayIdentifier);
                }
            }
        }

        public Frame ClickedWindow { get; set; }

        private void OnShowMonitorsCommand(object obj)
        {
            ShowMonitorsPopup = true;
            ClickedWindow = (Frame)obj;
            // Raising the change makes the bound popup re-read Monitors and pick up the current
            // displays.
            RaisePropertyChanged(() => Monitors);
        }

        private void OnMonitorSelectedCommand(object obj)
        {
            ShowMonitorsPopup = false;
            if (!_windowService.OpenChildFrame(((MonitorInfo)obj).DisplayIdentifier, ClickedWindow))
            {
                Ralsavel.Diagnostics.Trace.Write("Unable open a frame in Display " + ((MonitorInfo)obj).DisplayIdentifier);
            }
        }

        private void OnIdentifyCommand(object obj) =>
            _windowService.IdentifyDisplays();

        private void OnAdvancedSettingsCommand(object obj)
        {
            var window = new Dialog(_windowService.MainFrame, new MonitorsAdvancedSettingsView(), new MonitorsAdvancedSettingsViewModel());
            window.ShowDialog();
        }
    }
}
