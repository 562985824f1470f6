/*
 * Keeps the notification list, capped at 100 with the oldest dropped first, and fills it from
 * domain notifications and server messages through AddItem, which also raises ItemAdded and shows
 * a toast for selected severities. The settings properties push changes to the toast manager or
 * notifiers at once and call OnPersistentDataChanged. OnGetPersistentData and OnSetPersistentData
 * move them to and from a NotificationServiceDataContract. Initialize subscribes to domain
 * notifications; Activate builds the update, server connection and user confirmation managers and
 * subscribes to server messages, and Deactivate tears these down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.Notifications.ServerConnectionNotifications;
using VELMERIX.Application.Services.Notifications.ToastNotifications;
using VELMERIX.Application.Services.Notifications.UpdateNotifications;
using VELMERIX.Application.Services.Notifications.UserConfirmations;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Services.Notifications.DataContracts;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using Quanelin.Serialization;
using VELMERIX.Application.Views.Foregrounds;
using System.Windows;
using Quanelin.DomainResources;
using VELMERIX.Application.Services.Audio;

namespace VELMERIX.Application.Services.Notifications
{
    public class NotificationService : PersistentDomainService
    {
        private const int MaximalItemCount = 100;

        public NotificationService()
        {
            Items = new BindingCollection<NotificationItem>();
            _toastNotificationsManager = new ToastNotificationsManager();
            // All severity levels start selected, so every item produces a toast until the
            // selection is narrowed or restored from stored data.
            _toastNotificationsSelectedAlertLevels.AddRange(EnumHelper.GetValues<SeverityLevel>());
        }

        public bool IsUpdateAvailableNotificationsEnabled
        {
            get => _isUpdateAvailableNotificationsEnabled;
            set
            {
                // Equal values return early so an unchanged setting doesn't mark persistent data
                // as changed; the other setters follow the same pattern.
                if (_isUpdateAvailableNotificationsEnabled == value)
                {
                    return;
                }
                _isUpdateAvailableNotificationsEnabled = value;
                OnPersistentDataChanged();
                // The manager exists only between Activate and Deactivate; before Activate the
                // value is picked up by the IsEnabled initializer there.
                if (_updateNotificationManager != null)
                {
                    _updateNotificationManager.IsEnabled = value;
                }
            }
        }

        public bool IsShowMessageBoxOnServerDisconnectionEnabled
        {
            // The setting has no backing field: it is true exactly while a notifier instance
            // exists, so creating or disposing the notifier is how it is switched.
            get => _serverDisconnectedNotifier != null;
            set
            {
                if (IsShowMessageBoxOnServerDisconnectionEnabled == value)
                {
                    return;
                }
                if (value)
                {
                    _serverDisconnectedNotifier = new ServerDisconnectedNotifier(CurrentDomain.ResolveService<ResourcesService>());
                }
                else
                {
                    _serverDisconnectedNotifier.SafeDispose();
                    _serverDisconnectedNotifier = null;
                }
                OnPersistentDataChanged();
            }
        }

        public bool IsShowToastNotificationsEnabled
        {
            get => _isShowToastNotificationsEnabled;
            set
            {
                // In ControlWithToggle mode the toggle drives the toast manager before the
                // equality check, so assigning the same value still re-applies it; in On or Off
                // mode the value is only stored.
                if (ShowToastNotificationsMode == ToastNotificationsMode.ControlWithToggle)
                {
                    _toastNotificationsManager.Enable(value);
                }
                if (_isShowToastNotificationsEnabled == value)
                {
                    return;
                }
                _isShowToastNotificationsEnabled = value;
                OnPersistentDataChanged();
            }
        }

        public ToastNotificationsMode ShowToastNotificationsMode
        {
            get => _showToastNotificationsMode;
            set
            {
                if (_showToastNotificationsMode == value)
                {
                    return;
                }
                // On and Off force the manager regardless of the toggle, while ControlWithToggle
                // hands control back to the stored toggle value.
                if (value == ToastNotificationsMode.On || value == ToastNotificationsMode.Off)
                {
                    _toastNotificationsManager.Enable(value == ToastNotificationsMode.On);
                }
                else if (value == ToastNotificationsMode.ControlWithToggle)
                {
                    _toastNotificationsManager.Enable(IsShowToastNotificationsEnabled);
                }
                // The primary frame's foregrounds may be absent, in which case only the manager
                // and the stored mode change; the toggle control is enabled only in
                // ControlWithToggle mode.
                ForegroundsViewModel foregroundsViewModel = CurrentDomain.ResolveService<WindowService>().GetPrimaryFrameForegrounds();
                if (foregroundsViewModel != null)
                {
                    foregroundsViewModel.EnableToastNotificationsToggle(value == ToastNotificationsMode.ControlWithToggle);
                }
                // The field is written after the side effects, so during them the getter still
                // returns the old mode.
                _showToastNotificationsMode = value;
                OnPersistentDataChanged();
            }
        }

        public List<SeverityLevel> ToastNotificationsSelectedAlertLevels
        {
            get => _toastNotificationsSelectedAlertLevels;
            set
            {
                // Compares list references, so changing the current list in place neither passes
                // through here nor calls OnPersistentDataChanged; a new list must be assigned.
                if (_toastNotificationsSelectedAlertLevels == value)
                {
                    return;
                }
                _toastNotificationsSelectedAlertLevels = value;
                OnPersistentDataChanged();
            }
        }

        public ToastNotificationsPosition ShowToastNotificationsPosition
        {
            get => _showToastNotificationsPosition;
            set
            {
                if (_showToastNotificationsPosition == value)
                {
                    return;
                }
                _toastNotificationsManager.SetToastNotificationsPosition(value);
                _showToastNotificationsPosition = value;
                OnPersistentDataChanged();
            }
        }

        public int ToastNotificationsDisplayTime
        {
            get => _toastNotificationsDisplayTime;
            set
            {
                if (_toastNotificationsDisplayTime == value)
                {
                    return;
                }
                // Open toasts are closed; the new time applies only to toasts shown afterwards,
                // since AddItem reads it on every call.
                _toastNotificationsManager.CloseAllToastNotifications();
                _toastNotificationsDisplayTime = value;
                OnPersistentDataChanged();
            }
        }

        public int ToastNotificationsDisplayLimit
        {
            get => _toastNotificationsDisplayLimit;
            set
            {
                if (_toastNotificationsDisplayLimit == value)
                {
                    return;
                }
                _toastNotificationsManager.SetToastNotificationsDisplayLimit(value);
                _toastNotificationsDisplayLimit = value;
                OnPersistentDataChanged();
            }
        }

        public BindingCollection<NotificationItem> Items { get; private set; }

        public override void Initialize(Domain domain)
        {
            base.Initialize(domain);
            // Subscribed here rather than in Activate, so domain notifications reach AddItem
            // whether or not the service is active, and Deactivate does not remove this handler.
            domain.Notified += OnDomainNotified;
        }

        public override void Activate()
        {
            base.Activate();
            // The update manager takes the persisted setting at creation, since the property
            // setter only forwards to an existing manager.
            _updateNotificationManager = new UpdateNotificationManager(this, Domain)
            {
                IsEnabled = IsUpdateAvailableNotificationsEnabled
            };
            _updateNotificationManager.Initialize();
            _serverConnectionNotifications = new ServerConnectionNotificationManager(Domain.ResolveService<ResourcesService>());
            _userConfirmationManager = new UserConfirmationManager();
            _userConfirmationManager.Initialize();
            // Deactivate removes this handler, so server messages are handled only while the
            // service is active.
            Domain.ResolveService<ResourcesService>().MessageReceived += OnServerMessage;
        }

        public override void Deactivate()
        {
            // Requires a prior Activate, which creates the update and user confirmation managers
            // called here.
            _updateNotificationManager.Terminate();
            _serverConnectionNotifications.SafeDispose();
            _serverConnectionNotifications = null;
            _userConfirmationManager.Terminate();
            Domain.ResolveService<ResourcesService>().MessageReceived -= OnServerMessage;
            // Dropping the notifier also makes IsShowMessageBoxOnServerDisconnectionEnabled read
            // false until it is set again.
            _serverDisconnectedNotifier.SafeDispose();
            _serverDisconnectedNotifier = null;
            base.Deactivate();
        }

        public void AddItem(NotificationItem item)
        {
            // Checks for exactly 100 before adding: with 100 items, index 0 (the oldest) is
            // removed and the new item appended, so the count stays at 100.
            if (Items.Count == MaximalItemCount)
            {
                Items.RemoveAt(0);
            }
            Items.Add(item);
            // Every item is listed and raises ItemAdded, but only items whose severity is among
            // the selected levels become toasts, titled with the item's type name.
            if (ToastNotificationsSelectedAlertLevels.Contains(item.SeverityLevel))
            {
                ToastNotificationContent content = new ToastNotificationContent
                {
                    Message = item.Description,
                    Title = item.Type.ToString(),
                    Severity = item.SeverityLevel,
                    AlertsNotification = item
                };
                // Callback handed to the toast manager with the item: it restores the main frame
                // when it isn't maximized, then activates that item in the primary frame's
                // foregrounds.
                Action<NotificationItem> onNotificationAction = delegate (NotificationItem ni)
                {
                    var windowService = CurrentDomain.ResolveService<WindowService>();
                    if (windowService.MainFrame.WindowState != WindowState.Maximized)
                    {
                        SystemCommands.RestoreWindow(windowService.MainFrame);
                    }
                    windowService.GetPrimaryFrameForegrounds().ActivateNotification(ni);
                };
                // A display time of 0 means no timeout, passed as TimeSpan.MaxValue; otherwise it
                // counts seconds, e.g. the default 5 gives a five-second toast.
                _toastNotificationsManager.Show(content, "OverlayWindowToastNotificationsArea", ToastNotificationsDisplayTime == 0 ? TimeSpan.MaxValue : TimeSpan.FromSeconds(ToastNotificationsDisplayTime), onNotificationAction);
            }
            // Raised after the item is in Items and any toast has been requested, whether or not a
            // toast was shown.
            ItemAdded?.Invoke(this, new NotificationItemEventArgs(item));
        }

        public event EventHandler<NotificationItemEventArgs> ItemAdded;

        protected override DataContractsStorage OnGetPersistentData(PersistentDataGroup groups)
        {
            DataContractsStorage storage = new DataContractsStorage();
            // Only the Settings group carries data; any other request gets an empty storage.
            if (!groups.HasFlag(PersistentDataGroup.Settings))
            {
                return storage;
            }
            NotificationServiceDataContract data = new NotificationServiceDataContract
            {
                IsUpdateAvailableNotificationsEnabled = IsUpdateAvailableNotificationsEnabled,
                IsShowMessageBoxOnServerDisconnectionEnabled = IsShowMessageBoxOnServerDisconnectionEnabled,
                IsShowToastNotificationsEnabled = IsShowToastNotificationsEnabled,
                ShowToastNotificationsMode = (int)ShowToastNotificationsMode,
                ToastNotificationsSelectedAlertLevels = ToastNotificationsSelectedAlertLevels.Select(alertLevel => (int)alertLevel).ToList(),
                ShowToastNotificationsPosition = (int)ShowToastNotificationsPosition,
                ToastNotificationsDisplayTime = ToastNotificationsDisplayTime,
                ToastNotificationsDisplayLimit = ToastNotificationsDisplayLimit
            };
            storage.Add(data);
            return storage;
        }

        protected override void OnSetPersistentData(DataContractsStorage storage, PersistentDataSource source, PersistentDataGroup groups)
        {
            NotificationServiceDataContract data = storage.Get<NotificationServiceDataContract>();
            // Nothing changes if the storage lacks the contract or Settings isn't requested.
            if (data == null || !groups.HasFlag(PersistentDataGroup.Settings))
            {
                return;
            }
            // Assigned through the setters so each value is applied as well as stored; the toggle
            // goes before the mode because the mode setter reads it in ControlWithToggle mode.
            IsUpdateAvailableNotificationsEnabled = data.IsUpdateAvailableNotificationsEnabled;
            IsShowMessageBoxOnServerDisconnectionEnabled = data.IsShowMessageBoxOnServerDisconnectionEnabled;
            IsShowToastNotificationsEnabled = data.IsShowToastNotificationsEnabled;
            // TryCast is given ControlWithToggle as its fallback here, and BottomLeft for the
            // position below.
            ShowToastNotificationsMode = data.ShowToastNotificationsMode.TryCast(ToastNotificationsMode.ControlWithToggle);
            ToastNotificationsSelectedAlertLevels = data.ToastNotificationsSelectedAlertLevels.Select(alertLevel => (SeverityLevel)alertLevel).ToList();
            ShowToastNotificationsPosition = data.ShowToastNotificationsPosition.TryCast(ToastNotificationsPosition.BottomLeft);
            ToastNotificationsDisplayTime = data.ToastNotificationsDisplayTime;
            ToastNotificationsDisplayLimit = data.ToastNotificationsDisplayLimit;
        }

        private void OnDomainNotified(object sender, DomainNotificationEventArgs e)
        {
            // Domain notifications become System items stamped with the current UTC time.
            AddItem(new NotificationItem(NotificationItemType.System, e.Severity, e.Flags, e.Text));
        }

        /// <summary>
        /// A server's message goes to the notifications (the alert and notification panes), to a
        /// message box over the main frame and to the server notification sound its audio id
        /// names, as its flags say.
        /// </summary>
        private void OnServerMessage(object sender, ServerMessageEventArgs e)
        {
            ShowMessageCommand command = e.Command;
            if (command.Flags.HasFlag(ShowMessageCommandFlags.AlertPane) || command.Flags.HasFlag(ShowMessageCommandFlags.NotificationPane))
            {
                // Either pane flag, or both, adds a single Information item.
                AddItem(new NotificationItem(NotificationItemType.System, SeverityLevel.Information, command.Message));
            }
            if (command.Flags.HasFlag(ShowMessageCommandFlags.PlayAudio))
            {
                // Audio ids count from 1: id 1 plays ServerNotification1, and id 3 plays the
                // GenericSound value two after it.
                Domain.ResolveService<AudioService>().PlayGenericSound(GenericSound.ServerNotification1 + command.AudioId - 1);
            }
            if (command.Flags.HasFlag(ShowMessageCommandFlags.MessageBox))
            {
                // Queued with BeginInvoke so the handler returns at once rather than waiting for
                // the modal box, which is titled with the server's ToString text.
                CurrentDomain.Dispatcher.BeginInvoke(new Action(() =>
                    VELMERIX.Controls.MessageBox.Show(CurrentDomain.ResolveService<WindowService>().MainFrame, command.Message, e.Server.ToString(), MessageBoxButton.OK, MessageBoxImage.Information)));
            }
        }

        private ToastNotificationsMode _showToastNotificationsMode;
        private bool _isShowToastNotificationsEnabled;
        /// <summary>
        /// Update-available notifications start enabled until turned off or restored otherwise from
        /// stored data.
        /// </summary>
        private bool _isUpdateAvailableNotificationsEnabled = true;
        private UpdateNotificationManager _updateNotificationManager;
        private ServerConnectionNotificationManager _serverConnectionNotifications;
        private UserConfirmationManager _userConfirmationManager;
        private ServerDisconnectedNotifier _serverDisconnectedNotifier;
        private ToastNotificationsManager _toastNotificationsManager;
        private List<SeverityLevel> _toastNotificationsSelectedAlertLevels = new List<SeverityLevel>();
        private ToastNotificationsPosition _showToastNotificationsPosition = ToastNotificationsPosition.BottomLeft;
        /// <summary>
        /// Default toast time in seconds; 0 would mean no timeout.
        /// </summary>
        private int _toastNotificationsDisplayTime = 5;
        private int _toastNotificationsDisplayLimit = 5;
    }
}
