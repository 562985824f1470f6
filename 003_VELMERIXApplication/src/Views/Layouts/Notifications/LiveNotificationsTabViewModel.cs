/*
 * Keeps a live list of notification view models for one tab. It subscribes to the resource
 * service's notification dispatcher through a filter and turns the subscription's reset, add and
 * remove events into changes of Notifications. A filter change from the filter editor, a restore
 * of persistent data and the constructor all go through SubscribeNotifications, which copies the
 * filter, drops the old subscription and its items, and opens a new one. Each added item's
 * bookmark state event is hooked so ImportantNotificationCount follows how many bookmarks are
 * Important. Item commands open the channel in live or playback view or request a new tab filtered
 * by the item's severity, state or channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;

using CentralServer;

using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;

using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Application.Views.Generic.Export.EventEntries;
using VELMERIX.Application.Views.Layouts.Notifications.DataContracts;
using VELMERIX.Application.Views.Layouts.Notifications.Filters;

using VELMERIX.Common;
using VELMERIX.Common.Extensions;

using Microsoft.TeamFoundation.MVVM;

using Quanelin.Export;
using Quanelin.Localization;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    /// <summary>
    /// Must be disposed to unhook and dispose the current subscription and to clear the list with
    /// its state handlers.
    /// </summary>
    public class LiveNotificationsTabViewModel : NotificationsTabViewModel, IExportEventEntriesProvider, IDisposable
    {
        /// <summary>
        /// Services are resolved and Notifications is created before SubscribeNotifications runs,
        /// because it reads the resource service's dispatcher. The first subscription uses the
        /// default filter data.
        /// </summary>
        public LiveNotificationsTabViewModel()
        {
            Title = Properties.Resources.STR_LiveNotificationsTabViewModel_Alarms;
            _resourceService = CurrentDomain.ResolveService<ResourcesService>();
            _windowService = CurrentDomain.ResolveService<WindowService>();

            Notifications = new BindingCollection<NotificationViewModel>();
            ActivateLiveNotificationCommand = new RelayCommand(OnActivateLiveNotification);
            ActivatePlaybackNotificationCommand = new RelayCommand(OnActivatePlaybackNotification);

            CopyTabCommand = new RelayCommand(OnCopyTab, CanCopyTab);
            AddTabWithSeverityCommand = new RelayCommand(OnAddTabWithSeverity, CanAddTab);
            AddTabWithStateCommand = new RelayCommand(OnAddTabWithState, CanAddTab);
            AddTabWithChannelCommand = new RelayCommand(OnAddTabWithChannel, CanAddTabWithChannel);

            var filterData = DefaultFilterDataFactory.Create();

            ExportViewModel = new ExportEventEntriesViewModel
            {
                EntriesProvider = this
            };

            SubscribeNotifications(filterData);
        }

        /// <summary>
        /// Kept in the order the subscription reports: each added item is inserted right after its
        /// anchor item, or at the front when it has none.
        /// </summary>
        public BindingCollection<NotificationViewModel> Notifications { get; }

        /// <summary>
        /// Created on first use over Notifications. Dispose and the export members also go through
        /// this getter, so they may be the ones that create it.
        /// </summary>
        public NotificationsMultipleEditViewModel NotificationsMultipleEditViewModel
        {
            get { return _multipleEdit ?? (_multipleEdit = new NotificationsMultipleEditViewModel(Notifications)); }
        }

        public ICommand CopyTabCommand { get; }
        public ICommand ActivateLiveNotificationCommand { get; }
        public ICommand ActivatePlaybackNotificationCommand { get; }

        public ICommand AddTabWithSeverityCommand { get; }
        public ICommand AddTabWithStateCommand { get; }
        public ICommand AddTabWithChannelCommand { get; }

        /// <summary>
        /// Created lazily from the current _filterData and hooked to FilterChanged, so edits made
        /// in it resubscribe the tab with the new filter.
        /// </summary>
        public FilterEditViewModel Filter
        {
            get { return _filter ?? (_filter = CreateFilterViewModel()); }
        }

        public ExportEventEntriesViewModel ExportViewModel { get; }

        string IExportEventEntriesProvider.ExportTitle
        {
            get { return Title; }
        }

        /// <summary>
        /// With multiple edit off, any notification counts; with it on, only selected ones do. For
        /// example, 5 notifications with 0 selected gives true when off and false when on.
        /// </summary>
        bool IExportEventEntriesProvider.HaveExportEventEntries
        {
            get
            {
                if (!NotificationsMultipleEditViewModel.IsEnabled)
                {
                    return Notifications.Count > 0;
                }

                return NotificationsMultipleEditViewModel.SelectedCount > 0;
            }
        }

        /// <summary>
        /// Picks the same set as HaveExportEventEntries and converts the bookmarks of those items.
        /// The Where is deferred, so selection is read when the converter enumerates the sequence.
        /// </summary>
        EventEntriesExportData IExportEventEntriesProvider.GetExportEventEntries()
        {
            var converter = new BookmarksToEventEntriesExportDataConverter();
            var notifications = (IEnumerable<NotificationViewModel>)Notifications;

            if (NotificationsMultipleEditViewModel.IsEnabled)
            {
                notifications = notifications.Where(x => x.IsSelected);
            }

            return converter.Convert(notifications.Select(x => x.Bookmark));
        }

        /// <summary>
        /// Adds the filter of the current subscription to the base contract; copied tabs and
        /// restored tabs start from this filter.
        /// </summary>
        public override NotificationTabDataContract GetPersistentData()
        {
            var contract = base.GetPersistentData();
            contract.Filter = _filterData.GetPersistentData();
            return contract;
        }

        /// <summary>
        /// Resubscribes with the restored filter and pushes it into the filter editor only if that
        /// editor already exists; an editor built later reads _filterData when it is created.
        /// </summary>
        protected override void OnSetPersistentData(NotificationTabDataContract contract)
        {
            base.OnSetPersistentData(contract);
            var filterData = new FilterData();
            filterData.SetPersistentData(contract.Filter);
            SubscribeNotifications(filterData);
            _filter?.SetFilterData(filterData);
        }

        /// <summary>
        /// _resourceService also serves as the disposed flag: it is cleared at the end, so a second
        /// call returns early.
        /// </summary>
        public void Dispose()
        {
            if (_resourceService == null)
            {
                return;
            }

            NotificationsMultipleEditViewModel.SafeDispose();
            ReleaseNotificationSubscription();
            _resourceService = null;
        }

        /// <summary>
        /// Command parameters may be either the list item or the edit view model; any other object
        /// throws ArgumentException.
        /// </summary>
        private static UserBookmark GetBookmark(object obj)
        {
            if (obj is NotificationViewModel notificationViewModel)
            {
                return notificationViewModel.Bookmark;
            }

            if (obj is NotificationEditViewModel notificationEditViewModel)
            {
                return notificationEditViewModel.Bookmark;
            }

            throw new ArgumentException();
        }

        #region Commands

        /// <summary>
        /// Does nothing when the bookmark has no channel or the channel's server is not active.
        /// Otherwise it switches the primary frame to live view and pops up the channel.
        /// </summary>
        private void OnActivateLiveNotification(object obj)
        {
            var channel = GetBookmark(obj).Channel;

            if (channel == null)
            {
                return;
            }

            if (!channel.Server.Active)
            {
                return;
            }

            var foregrounds = _windowService.GetPrimaryFrameForegrounds();
            foregrounds.ActivateLive();
            foregrounds.PopupResource(channel, new MediaPopupArgs());
        }

        /// <summary>
        /// Needs a channel with at least one archive track on an active server. Playback is
        /// activated at the bookmark's start time unless the live view is in front; in both cases
        /// the channel pops up in playback mode at that time.
        /// </summary>
        private void OnActivatePlaybackNotification(object obj)
        {
            var bookmark = GetBookmark(obj);
            var channel = bookmark.Channel;

            if (channel == null)
            {
                return;
            }

            if (channel.ArchiveTracks.Count == 0)
            {
                return;
            }

            if (!channel.Server.Active)
            {
                return;
            }

            var foregrounds = _windowService.GetPrimaryFrameForegrounds();

            if (!(foregrounds.Active is LiveViewModel))
            {
                foregrounds.ActivatePlayback(bookmark.SinceTime);
            }

            foregrounds.PopupResource(channel, new MediaPopupArgs
            {
                Flags = MediaPopupFlags.Playback,
                Time = bookmark.SinceTime
            });
        }

        private bool CanCopyTab(object obj)
        {
            return base.CanAddTab;
        }

        /// <summary>
        /// Copies this tab's persistent data, including its filter, into a new unpinned tab whose
        /// title gets the copy suffix appended.
        /// </summary>
        private void OnCopyTab(object obj)
        {
            var args = new AddTabRequestedEventArgs
            {
                DataContract = GetPersistentData()
            };

            args.DataContract.Title = $"{Title} {Properties.Resources.STR_NotificationsTabs_TabCopy}";
            args.DataContract.IsPinned = false;
            OnAddTabRequested(args);
        }

        private bool CanAddTab(object obj)
        {
            return base.CanAddTab;
        }

        /// <summary>
        /// Requests a tab whose default filter is narrowed to this bookmark's severity alone,
        /// coloured with the server's colour for that severity.
        /// </summary>
        private void OnAddTabWithSeverity(object obj)
        {
            var bookmark = GetBookmark(obj);
            var filterData = DefaultFilterDataFactory.Create();
            filterData.Severities.Reset(new[] { bookmark.Severity });

            var args = new AddTabRequestedEventArgs
            {
                DataContract = new NotificationTabDataContract
                {
                    Title = string.Format(Properties.Resources.STR_LiveNotificationsTab_TabWithSeverity, bookmark.Severity.GetDisplayName()),
                    IconColor = bookmark.Server.GetSeverityColor(bookmark.Severity),
                    Icon = new DataUri(DataUriType.Svg, SeverityIcon),
                    Filter = filterData.GetPersistentData()
                }
            };

            OnAddTabRequested(args);
        }

        /// <summary>
        /// Looks up the state brush converter in application resources and takes the colour of the
        /// brush it returns. Falls back to white when either the converter or the brush is missing.
        /// </summary>
        private Color GetStateColor(BookmarkState state)
        {
            var converter = (BookmarkStateForegroundBrushConverter)System.Windows.Application.Current.TryFindResource(nameof(BookmarkStateForegroundBrushConverter));

            if (converter == null)
            {
                return Colors.White;
            }

            var brush = (SolidColorBrush)converter.Convert(state, typeof(Brush), null, System.Globalization.CultureInfo.CurrentUICulture);

            if (brush == null)
            {
                return Colors.White;
            }

            return brush.Color;
        }

        /// <summary>
        /// Requests a tab whose default filter is narrowed to this bookmark's state alone, coloured
        /// through GetStateColor.
        /// </summary>
        private void OnAddTabWithState(object obj)
        {
            var bookmark = GetBookmark(obj);
            var filterData = DefaultFilterDataFactory.Create();
            filterData.States.Reset(new[] { bookmark.State });

            var args = new AddTabRequestedEventArgs
            {
                DataContract = new NotificationTabDataContract
                {
                    Title = string.Format(Properties.Resources.STR_LiveNotificationsTab_TabWithState, bookmark.State.GetDisplayName()),
                    IconColor = GetStateColor(bookmark.State),
                    Icon = new DataUri(DataUriType.Svg, StateIcon),
                    Filter = filterData.GetPersistentData()
                }
            };

            OnAddTabRequested(args);
        }

        /// <summary>
        /// Enabled only when tabs may be added, the parameter is one of the two notification view
        /// model types, and its bookmark has a channel. The type check comes first so GetBookmark
        /// cannot throw here.
        /// </summary>
        private bool CanAddTabWithChannel(object obj)
        {
            if (!base.CanAddTab)
            {
                return false;
            }

            if (!(obj is NotificationViewModel) && !(obj is NotificationEditViewModel))
            {
                return false;
            }

            return GetBookmark(obj).Channel != null;
        }

        /// <summary>
        /// The new filter's sources hold just this channel: its server identifier maps to a set
        /// containing only the channel identifier.
        /// </summary>
        private void OnAddTabWithChannel(object obj)
        {
            var channel = GetBookmark(obj).Channel;

            if (channel == null)
            {
                return;
            }

            var filterData = DefaultFilterDataFactory.Create();
            filterData.SourceFilterData.Resources[channel.ServerIdentifier] = new SortedSet<int> { channel.Identifier };

            var args = new AddTabRequestedEventArgs
            {
                DataContract = new NotificationTabDataContract
                {
                    Title = string.Format(Properties.Resources.STR_LiveNotificationsTab_TabWithChannel, channel.Title),
                    IconColor = GetDefaultTabIconColor(),
                    Icon = new DataUri(DataUriType.Svg, ChannelIcon),
                    Filter = filterData.GetPersistentData()
                }
            };

            OnAddTabRequested(args);
        }

        #endregion

        #region Elements

        private void OnFilterChanged(object sender, FilterChangedEventArgs e)
        {
            SubscribeNotifications(e.FilterData);
        }

        /// <summary>
        /// Leaving Important decrements the count and returns; entering Important increments it.
        /// For example, Important to any other state gives -1, and any other state to Important
        /// gives +1.
        /// </summary>
        private void OnNotificationBookmarkStateChanged(object sender, UserBookmarkStateChangedEventArgs e)
        {
            if (e.PreviousState == BookmarkState.Important)
            {
                ImportantNotificationCount--;
                return;
            }

            if (e.CurrentState == BookmarkState.Important)
            {
                ImportantNotificationCount++;
            }
        }

        /// <summary>
        /// Paired with ReleaseNotification: hooks the state event and counts the item if it is
        /// already Important, so each item in the list is counted once.
        /// </summary>
        private void InitNotification(NotificationViewModel vm)
        {
            vm.Bookmark.StateChanged += OnNotificationBookmarkStateChanged;

            if (vm.Bookmark.State == BookmarkState.Important)
            {
                ImportantNotificationCount++;
            }
        }

        private void ReleaseNotification(NotificationViewModel vm)
        {
            vm.Bookmark.StateChanged -= OnNotificationBookmarkStateChanged;

            if (vm.Bookmark.State == BookmarkState.Important)
            {
                ImportantNotificationCount--;
            }
        }

        /// <summary>
        /// Releases each item before clearing so no handlers or counts stay behind. It then asks
        /// WPF to re-evaluate command states now that the list is empty.
        /// </summary>
        private void ClearNotifications()
        {
            foreach (var notification in Notifications)
            {
                ReleaseNotification(notification);
            }

            Notifications.Clear();
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Keeps a deep copy so later changes to the caller's filter object do not alter this tab's
        /// filter. The old subscription is released, which clears the list, before the new one is
        /// built and its handlers are attached.
        /// </summary>
        private void SubscribeNotifications(FilterData filterData)
        {
            _filterData = filterData.DeepCopy();
            ReleaseNotificationSubscription();

            _notificationSubscription = new UserBookmarkNotificationSubscription(
                _resourceService.NotificationDispatcher,
                new NotificationFilter(_filterData),
                _sampleProvider);

            _notificationSubscription.ElementsReset += OnNotificationsElementsReset;
            _notificationSubscription.ElementAdded += OnNotificationElementAdded;
            _notificationSubscription.ElementRemoved += OnNotificationElementRemoved;
        }

        /// <summary>
        /// Unhooks the handlers before disposing so the old subscription raises nothing more into
        /// this tab, then clears the list.
        /// </summary>
        private void ReleaseNotificationSubscription()
        {
            if (_notificationSubscription == null)
            {
                return;
            }

            _notificationSubscription.ElementsReset -= OnNotificationsElementsReset;
            _notificationSubscription.ElementAdded -= OnNotificationElementAdded;
            _notificationSubscription.ElementRemoved -= OnNotificationElementRemoved;
            _notificationSubscription.Dispose();
            _notificationSubscription = null;

            ClearNotifications();
        }

        /// <summary>
        /// Each subscription handler ignores events from any sender other than the current
        /// subscription.
        /// </summary>
        private void OnNotificationsElementsReset(object sender, EventArgs e)
        {
            if (sender != _notificationSubscription)
            {
                return;
            }

            ClearNotifications();
        }

        /// <summary>
        /// Inserts after the anchor item, or at index 0 without one. For example, an anchor at
        /// index 2 puts the new item at 3, and an anchor not in the list gives IndexOf -1 and so
        /// index 0. Commands are requeried only when the list goes from empty to one item.
        /// </summary>
        private void OnNotificationElementAdded(object sender, UserBookmarkNotificationSubscription.ElementAddedEventArgs e)
        {
            if (sender != _notificationSubscription)
            {
                return;
            }

            InitNotification(e.ViewModel);

            var index = 0;

            if (e.AnchorViewModel != null)
            {
                index = Notifications.IndexOf(e.AnchorViewModel) + 1;
            }

            Notifications.Insert(index, e.ViewModel);

            if (Notifications.Count == 1)
            {
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// Commands are requeried when the list becomes empty, and the item is released only after
        /// it has left the list.
        /// </summary>
        private void OnNotificationElementRemoved(object sender, NotificationViewModel e)
        {
            if (sender != _notificationSubscription)
            {
                return;
            }

            Notifications.Remove(e);

            if (Notifications.Count == 0)
            {
                CommandManager.InvalidateRequerySuggested();
            }

            ReleaseNotification(e);
        }

        /// <summary>
        /// Binds the editor to AcceptChangesViewModel and the current filter data.
        /// </summary>
        private FilterEditViewModel CreateFilterViewModel()
        {
            var viewModel = new FilterEditViewModel(AcceptChangesViewModel, _filterData);
            viewModel.FilterChanged += OnFilterChanged;
            return viewModel;
        }

        #endregion

        /// <summary>
        /// The tab's own copy of the filter behind the current subscription; it is replaced on each
        /// resubscribe.
        /// </summary>
        private VELMERIX.Application.Views.Layouts.Notifications.Filters.FilterData _filterData;
        private FilterEditViewModel _filter;
        private NotificationsMultipleEditViewModel _multipleEdit;

        /// <summary>
        /// Icon identifiers wrapped in SVG data URIs for the tabs created by the add-tab commands.
        /// </summary>
        private const string SeverityIcon = "_70";
        private const string StateIcon = "_98";
        private const string ChannelIcon = "_11";

        private ResourcesService _resourceService;
        private readonly WindowService _windowService;
        /// <summary>
        /// One sample provider shared by every subscription this tab creates.
        /// </summary>
        private readonly Services.Resources.IArchiveSampleProvider _sampleProvider = new ArchiveSampleProvider();
        private UserBookmarkNotificationSubscription _notificationSubscription;
    }
}
