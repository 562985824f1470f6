/*
 * View model for a control panel viewport. The constructor opens a control panel client through
 * the resource's server domain and builds an items updater that holds the displayed items and
 * layout values. Incoming updates are queued onto the dispatcher and applied to the updater; its
 * ControlPanelUpdated event makes this object re-announce the layout properties. Removal of the
 * resource swaps the viewport to a pending view model. Disposal releases the updater and the
 * client.
 */
using System;
using System.Collections.ObjectModel;
using Quanelin;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services;
using VELMERIX.Application.Services.Libraries.Commands;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.MVVM;
using ControlPanel.Common;
using ControlPanel.Common.ViewItems;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    using ControlPanel = VELMERIX.Application.Services.Resources.ControlPanel;

    public class ControlPanelViewModel : ViewPortViewModel, IViewPortResourceAware, IViewPortUserButtonsAware, IControlPanelEventHandler
    {
        private readonly UserButtons _userButtons;
        private ControlPanel _controlPanel;
        private bool _disposed;

        private readonly Quanelin.ControlPanel _controlPanelClient;

        private readonly ControlPanelItemsUpdater
            _controlPanelItemsUpdater;

        public ControlPanelViewModel(
            ViewPortContainerViewModel container,
            ControlPanel controlPanel)
            : base(container)
        {
            IsEmpty = false;
            _controlPanel = controlPanel;

            // Passes this view model as the IControlPanelEventHandler argument, the interface that
            // OnUpdateReceived implements.
            _controlPanelClient = _controlPanel.Server.Domain.CreateControlPanel(_controlPanel.Identifier, this);
            ExportControlPanelSnapshotCommand = new ExportControlPanelSnapshotCommand();
            // A weak subscription, so the resource does not keep this view model alive.
            System.Windows.WeakEventManager<Resource, EventArgs>.AddHandler(controlPanel, "Removed", OnResourceRemoved);
            SetTitleSource<ControlPanel, string>(controlPanel, x => x.Title);
            _userButtons = new UserButtons(_controlPanel);

            _controlPanelItemsUpdater = new ControlPanelItemsUpdater(controlPanel);
            _controlPanelItemsUpdater.ControlPanelUpdated += OnControlPanelUpdated;
        }

        public ControlPanel ControlPanel
        {
            get => _controlPanel;
            set => SetProperty(ref _controlPanel, value);
        }

        public ExportControlPanelSnapshotCommand ExportControlPanelSnapshotCommand { get; }

        public Resource Resource => ControlPanel;

        public ObservableCollection<ViewItemBase> ControlPanelViewItems => _controlPanelItemsUpdater.ControlPanelViewItems;

        public ControlPanelModeType ControlPanelMode => _controlPanelItemsUpdater.ControlPanelMode;

        public int ControlPanelTilesGridWidth => _controlPanelItemsUpdater.ControlPanelTilesGridWidth;

        public int ControlPanelTilesGridHeight => _controlPanelItemsUpdater.ControlPanelTilesGridHeight;
        
        public bool ControlPanelShouldKeepTilesAspectRatio => _controlPanelItemsUpdater.ControlPanelShouldKeepTilesAspectRatio;

        public IUserButtons GetUserButtons()
        {
            return _userButtons;
        }

        public void OnUpdateReceived(ControlPanelUpdateArgs args)
        {
            // Values are applied later on the dispatcher at Background priority, not on the
            // calling thread and not before this method returns.
            CurrentDomain.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => 
            {
                _controlPanelItemsUpdater.UpdateItemsValues(args.Values);
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                // Releases in reverse order of construction: first the updater subscription, then
                // the updater, then the client.
                _controlPanelItemsUpdater.ControlPanelUpdated -= OnControlPanelUpdated;
                _controlPanelItemsUpdater.Dispose();
                _controlPanelClient.Dispose();
            }
            base.Dispose(disposing);
            _disposed = true;
        }

        protected override void OnTitleChanged(TitleChangedEventArgs e)
        {
            base.OnTitleChanged(e);
            // Keeps the export command's Title equal to the viewport title after each change.
            ExportControlPanelSnapshotCommand.Title = Title;
        }
        protected override void OnGetOverlays(OverlayVisibilityController controller, Overlays overlays)
        {
            base.OnGetOverlays(controller, overlays);
            overlays.Top.Add(new UserButtonsViewModel(_userButtons));
            // The snapshot overlay shares the ExportControlPanelSnapshotCommand instance exposed
            // by this view model.
            overlays.Right.Add(new ExportControlPanelSnapshotViewModel(ExportControlPanelSnapshotCommand));
        }

        /// <summary>
        /// Replaces this viewport with a PendingViewModel for the same control panel, carrying this
        /// view model's persistent data; does nothing once disposed.
        /// </summary>
        private void OnResourceRemoved(object sender, EventArgs e)
        {
            if (_disposed) return;

            var resourceService = VELMERIX.Application.Domains.CurrentDomain.ResolveService<ResourcesService>();
            var pending = new PendingViewModel(resourceService, Container, new ViewPortData(ControlPanel));

            pending.SetPersistentData(this);

            Container.ViewModel = pending;
        }

        /// <summary>
        /// Re-announces the four layout values that are read through from the updater;
        /// ControlPanelViewItems is not included.
        /// </summary>
        private void OnControlPanelUpdated(object sender, EventArgs e)
        {
            RaisePropertyChanged("ControlPanelMode");
            RaisePropertyChanged("ControlPanelTilesGridWidth");
            RaisePropertyChanged("ControlPanelTilesGridHeight");
            RaisePropertyChanged("ControlPanelShouldKeepTilesAspectRatio");
        }
    }
}
