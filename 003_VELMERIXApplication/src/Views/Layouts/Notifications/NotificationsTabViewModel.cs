/*
 * Base model for one notifications tab. It holds the tab's icon color, pin state, permissions and
 * important-notification count, and it raises events that the tab list listens to. It saves and
 * restores its appearance through a data contract, storing the icon as a resource-path data URI.
 * After a restore it resyncs its edit model and clears the dirty flag.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Quanelin.Serialization;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.Notifications;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Common;
using VELMERIX.Controls.MVVM;
using VELMERIX.Common.Extensions;
using VELMERIX.Application.Views.Layouts.Notifications.DataContracts;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Application.Views.Layouts.Dialogs;
using VELMERIX.Application.Views.Layouts.Notifications.Filters;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    public class NotificationsTabViewModel : ViewModel
    {
        /// <summary>
        /// Used whenever a stored icon cannot be read back as a resource path.
        /// </summary>
        public const string DefaultIcon = "_72";

        private Color _iconColor;
        private bool _isPinned;
        private int _importantNotificationCount;

        public bool CanAddTab { get; set; } = true;
        public bool CanTogglePinState { get; set; } = true;

        /// <summary>
        /// Initialised before the constructor body runs, so the edit model below always receives a
        /// non-null accept-changes model.
        /// </summary>
        public NotificationTabAcceptChangesViewModel AcceptChangesViewModel { get; } = new NotificationTabAcceptChangesViewModel();

        public NotificationsTabViewModel()
        {
            EditViewModel = new NotificationTabEditViewModel(AcceptChangesViewModel, this);
        }

        public event EventHandler IsPinnedChanged;
        public event EventHandler<AddTabRequestedEventArgs> AddTabRequested;
        public event EventHandler ImportantNotificationCountChanged;

        public Color IconColor
        {
            get { return _iconColor; }
            set { SetProperty(ref _iconColor, value); }
        }

        public bool IsPinned
        {
            get { return _isPinned; }
            set
            {
                // Nothing happens when the value is unchanged. On a real change, commands are
                // re-queried before listeners are told, because closing a tab depends on whether
                // it is pinned.
                if (!SetProperty(ref _isPinned, value))
                    return;

                CommandManager.InvalidateRequerySuggested();
                IsPinnedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsReadOnly { get; set; }

        public int ImportantNotificationCount
        {
            get { return _importantNotificationCount; }
            set
            {
                // The event fires only on a real change of the count.
                if (SetProperty(ref _importantNotificationCount, value))
                    OnImportantNotificationCountChanged();
            }
        }

        public NotificationTabEditViewModel EditViewModel { get; }

        /// <summary>
        /// Icon is wrapped as a resource-path data URI; DecodeIcon undoes this on restore.
        /// </summary>
        public virtual NotificationTabDataContract GetPersistentData()
        {
            return new NotificationTabDataContract
            {
                Title = Title,
                Icon = new DataUri(DataUriType.ResourcePath, Icon).GetUri(),
                IconColor = IconColor,
                IsPinned = IsPinned
            };
        }

        /// <summary>
        /// The order matters. Setting IsPinned raises IsPinnedChanged to whoever is already
        /// subscribed. Subclasses restore their own data before the edit model copies the new
        /// values. Refresh marks the model dirty through its property changes, so IsDirty has to be
        /// cleared last.
        /// </summary>
        public void SetPersistentData(NotificationTabDataContract contract)
        {
            Title = contract.Title;
            Icon = DecodeIcon(contract.Icon);
            IconColor = contract.IconColor;
            IsPinned = contract.IsPinned;

            OnSetPersistentData(contract);

            EditViewModel.Refresh();
            AcceptChangesViewModel.IsDirty = false;
        }

        /// <summary>
        /// Uses the application resource IconDefaultColor when it exists and is a Color; any other
        /// value, or none, gives white.
        /// </summary>
        public static Color GetDefaultTabIconColor()
        {
            var resource = System.Windows.Application.Current.TryFindResource("IconDefaultColor");
            if (resource is Color)
                return (Color)resource;
            return Colors.White;
        }

        /// <summary>
        /// Hook for subclasses. It runs after the base properties are set and before the edit model
        /// is refreshed.
        /// </summary>
        protected virtual void OnSetPersistentData(NotificationTabDataContract contract)
        {
        }

        protected virtual void OnAddTabRequested(AddTabRequestedEventArgs e)
        {
            AddTabRequested?.Invoke(this, e);
        }

        protected virtual void OnImportantNotificationCountChanged()
        {
            ImportantNotificationCountChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns DefaultIcon when the URI fails to parse or is not a resource path; otherwise
        /// returns the resource path the URI carries.
        /// </summary>
        private string DecodeIcon(string uri)
        {
            var dataUri = new DataUri();
            if (!dataUri.TrySetUri(uri) || dataUri.Type != DataUriType.ResourcePath)
                return DefaultIcon;
            return dataUri.Data;
        }
    }
}
