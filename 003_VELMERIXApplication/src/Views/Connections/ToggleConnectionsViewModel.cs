/*
 * Backs a control that shows how many servers are configured and opens the connections dialog on
 * request. The count is read from the resources service once and then kept current through that
 * collection's changed event. The overlay flag is fixed at construction from the layout appearance
 * settings.
 */
using System.Windows.Input;

using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;

using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Connections
{
    public class ToggleConnectionsViewModel : DialogViewModel
    {
        private readonly ResourcesService _resourcesService;

        private int _serverCount;

        public ToggleConnectionsViewModel()
        {
            // In design mode the service lookups are skipped, leaving the service, the command and
            // the count unset.
            if (DesignerHelper.IsDesignMode)
            {
                return;
            }

            _resourcesService = Domains.CurrentDomain.ResolveService<ResourcesService>();

            Title = Properties.Resources.STR_ToggleConnectionsViewModel_Title;

            var layoutAppearanceService = Domains.CurrentDomain.ResolveService<Services.LayoutAppearance.LayoutAppearanceService>();

            // The overlay shows for every mode other than Hidden and is not updated afterwards.
            OverlayVisible = layoutAppearanceService.GetOverlayVisibilityMode(Shared.Visibility.OverlayType.ToggleConnections) != Shared.Visibility.OverlayVisibilityMode.Hidden;

            ServerCount = _resourcesService.Servers.Count;

            _resourcesService.Servers.CollectionChanged += OnServersCollectionChanged;

            OpenConnectionsDialog = new RelayCommand(OnOpenConnectionsDialog);
        }

        public bool OverlayVisible { get; private set; }

        public ICommand OpenConnectionsDialog { get; private set; }

        public int ServerCount
        {
            get => _serverCount;

            set => SetProperty(ref _serverCount, value);
        }

        private void OnServersCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ServerCount = _resourcesService.Servers.Count;
        }

        /// <summary>
        /// Shows the connections dialog modally over the main frame, disposes its view model once
        /// it closes, resets this dialog's result and returns keyboard focus to the owner frame.
        /// </summary>
        private void OnOpenConnectionsDialog(object obj)
        {
            var viewModel = new ConnectionsViewModel();

            var view = new ConnectionsView();

            var dialog = new Dialog(Domains.CurrentDomain.ResolveService<Services.Windows.WindowService>().MainFrame, view, viewModel);

            dialog.ShowDialog();

            viewModel.SafeDispose();

            DialogResult = default;

            if (dialog.Owner is Frame window)
            {
                window.Focus();

                System.Windows.Input.Keyboard.Focus(window);
            }
        }
    }
}
