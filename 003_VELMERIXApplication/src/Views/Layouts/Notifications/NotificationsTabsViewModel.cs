/*
 * Owns the list of notification tabs. On construction it reads which tab actions the layout
 * appearance service allows and copies those permissions onto every tab it adds. It saves and
 * restores the whole tab set, building a pinned default tab when nothing is stored. Each tab it
 * adds gets its pin, add-tab and count events wired, and each tab it removes is unwired and
 * disposed, so AddTab and RemoveTab are the only way tabs enter or leave. Tab counts and pin
 * states decide whether the close command is available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using Quanelin.Serialization;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Resources.Notifications;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Layouts.Notifications.DataContracts;
using VELMERIX.Application.Views.Layouts.Notifications.Filters;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared;
using VELMERIX.Shared.Visibility;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    public class NotificationsTabsViewModel : ViewModel, IDisposable
    {
        public NotificationsTabsListViewModel Tabs { get; } = new NotificationsTabsListViewModel();

        private double _paneWidth = 420;
        /// <summary>
        /// The four permissions are read once and fixed for the model's lifetime; each is true only
        /// when its overlay mode is Normal.
        /// </summary>
        private readonly bool _canAddTab;
        private readonly bool _canToggleTabPinState;
        private readonly bool _canEditUnpinnedTab;
        private readonly bool _canEditPinnedTab;

        public NotificationsTabsViewModel()
        {
            CloseTabCommand = new RelayCommand(OnCloseTab, CanCloseTab);
            DeselectTabCommand = new RelayCommand(OnDeselectTab);

            var service = CurrentDomain.ResolveService<LayoutAppearanceService>();
            _canAddTab = service.GetOverlayVisibilityMode(OverlayType.NotificationsNotificationTabNew) == OverlayVisibilityMode.Normal;
            _canToggleTabPinState = service.GetOverlayVisibilityMode(OverlayType.NotificationsNotificationTabPinLockUnlock) == OverlayVisibilityMode.Normal;
            _canEditUnpinnedTab = service.GetOverlayVisibilityMode(OverlayType.NotificationsNotificationTabEdit) == OverlayVisibilityMode.Normal;
            _canEditPinnedTab = service.GetOverlayVisibilityMode(OverlayType.NotificationsNotificationTabEditPinned) == OverlayVisibilityMode.Normal;

            // Added once the permissions are read, which AddTab copies onto the tab.
            AddTab(new LiveNotificationsTabViewModel());
        }

        public event EventHandler ImportantNotificationCountChanged;

        public ICommand CloseTabCommand { get; }
        public ICommand DeselectTabCommand { get; }

        public double PaneWidth
        {
            get { return _paneWidth; }
            set { SetProperty(ref _paneWidth, value); }
        }

        public int ImportantNotificationCount
        {
            // Summed on each read rather than cached; ImportantNotificationCountChanged and
            // PropertyChanged tell listeners when to read it again.
            get { return Tabs.Sum(x => x.ImportantNotificationCount); }
        }

        /// <summary>
        /// Tabs are stored in list order together with the pane and tab-list layout.
        /// </summary>
        public void GetPersistentData(DataContractsStorage storage)
        {
            var data = new NotificationTabsDataContract
            {
                PaneWidth = PaneWidth,
                IsTabListExpanded = Tabs.IsExpanded,
                ExpandedTabListWidth = Tabs.ExpandedWidth
            };
            data.Tabs.AddRange(Tabs.Select(tab => tab.GetPersistentData()));
            storage.Add(data);
        }

        public void SetPersistentData(DataContractsStorage storage)
        {
            var data = storage.Get<NotificationTabsDataContract>();
            // With no stored data, a single tab is built. It comes from the window service's
            // custom contract, or from an empty contract with the default filter. In both cases
            // the title, icon and color are replaced by the defaults and the tab is pinned.
            if (data == null)
            {
                var custom = CurrentDomain.ResolveService<WindowService>().GetCustomDataContract<NotificationTabDataContract>();
                if (custom == null)
                {
                    custom = new NotificationTabDataContract();
                    custom.Filter = DefaultFilterDataFactory.Create().GetPersistentData();
                }

                custom.Title = Properties.Resources.STR_LiveNotificationsTabViewModel_Alarms;
                custom.Icon = (string)new DataUri(DataUriType.ResourcePath, NotificationsTabViewModel.DefaultIcon);
                custom.IconColor = NotificationsTabViewModel.GetDefaultTabIconColor();
                custom.IsPinned = true;

                data = new NotificationTabsDataContract();
                data.Tabs.Add(custom);
            }

            PaneWidth = data.PaneWidth;
            Tabs.IsExpanded = data.IsTabListExpanded;
            Tabs.ExpandedWidth = data.ExpandedTabListWidth;

            // Removes and disposes every existing tab, including the one the constructor added,
            // before the stored tabs are created.
            ClearTabs();

            foreach (var tabContract in data.Tabs)
            {
                var tab = new LiveNotificationsTabViewModel();
                // Data is restored before AddTab, so the read-only state is computed from the
                // restored pin state. The IsPinnedChanged raised during the restore has no handler
                // yet.
                tab.SetPersistentData(tabContract);
                AddTab(tab);
            }
        }

        /// <summary>
        /// Unwires and disposes every tab through RemoveTab.
        /// </summary>
        public void Dispose()
        {
            ClearTabs();
        }

        /// <summary>
        /// Editing is governed by the permission that matches the current pin state. For example, a
        /// pinned tab while pinned-tab editing is not Normal becomes read-only, and unpinning it
        /// re-evaluates the state against the unpinned permission.
        /// </summary>
        private void UpdateTabIsReadOnlyState(NotificationsTabViewModel tab)
        {
            tab.IsReadOnly = !(tab.IsPinned ? _canEditPinnedTab : _canEditUnpinnedTab);
        }

        private void AddTab(NotificationsTabViewModel tab)
        {
            // Adding the same instance twice throws, so a tab can never hold two copies of these
            // handlers.
            if (Tabs.Contains(tab))
                throw new InvalidOperationException();

            tab.CanAddTab = _canAddTab;
            tab.CanTogglePinState = _canToggleTabPinState;
            UpdateTabIsReadOnlyState(tab);

            tab.IsPinnedChanged += OnTabIsPinnedChanged;
            tab.AddTabRequested += OnAddTabRequested;
            tab.ImportantNotificationCountChanged += OnTabImportantNotificationCountChanged;

            Tabs.AddTab(tab);
            // Commands are re-queried because closing depends on the tab count.
            CommandManager.InvalidateRequerySuggested();
        }

        private void RemoveTab(NotificationsTabViewModel tab)
        {
            Tabs.RemoveTab(tab);

            tab.IsPinnedChanged -= OnTabIsPinnedChanged;
            tab.AddTabRequested -= OnAddTabRequested;
            tab.ImportantNotificationCountChanged -= OnTabImportantNotificationCountChanged;
            tab.SafeDispose();
            // The sum changes when a tab leaves, so bindings are told to read it again.
            RaisePropertyChanged(nameof(ImportantNotificationCount));

            CommandManager.InvalidateRequerySuggested();
        }

        private void ClearTabs()
        {
            // Iterates over a copy, because RemoveTab changes Tabs during the loop.
            foreach (var tab in Tabs.ToList())
            {
                RemoveTab(tab);
            }
        }

        /// <summary>
        /// Only an unpinned tab closes, and never the last one. With one pinned and one unpinned
        /// tab, only the unpinned one can close; after it closes, the remaining tab cannot close
        /// even if unpinned.
        /// </summary>
        private bool CanCloseTab(object obj)
        {
            return !((NotificationsTabViewModel)obj).IsPinned && Tabs.Count > 1;
        }

        private void OnCloseTab(object obj)
        {
            var tab = (NotificationsTabViewModel)obj;
            RemoveTab(tab);
        }

        private void OnDeselectTab()
        {
            Tabs.SelectedTab = null;
        }

        /// <summary>
        /// A pin change can switch which edit permission applies.
        /// </summary>
        private void OnTabIsPinnedChanged(object sender, EventArgs e)
        {
            var tab = (NotificationsTabViewModel)sender;
            UpdateTabIsReadOnlyState(tab);
        }

        /// <summary>
        /// Requests are dropped when adding tabs is not allowed. Otherwise the new tab is restored
        /// from the request's contract, added, and selected.
        /// </summary>
        private void OnAddTabRequested(object sender, AddTabRequestedEventArgs e)
        {
            if (!_canAddTab)
                return;

            var tab = new LiveNotificationsTabViewModel();
            tab.SetPersistentData(e.DataContract);
            AddTab(tab);

            Tabs.SelectedTab = tab;
        }

        /// <summary>
        /// Forwards a tab's count change both as an event and as a property change of the summed
        /// total.
        /// </summary>
        private void OnTabImportantNotificationCountChanged(object sender, EventArgs e)
        {
            ImportantNotificationCountChanged?.Invoke(this, EventArgs.Empty);
            RaisePropertyChanged(nameof(ImportantNotificationCount));
        }
    }
}
