/*
 * View model for the notification layout. It shows the notification service's items in a filtered
 * collection ordered newest first, tracks the selected notification and mirrors the service's
 * toast setting. The toast state is read from the service once, at construction. The enabled
 * switch writes back to the service only when its value actually changes. The toggle is usable
 * only when the service is in the control-with-toggle mode.
 */
using System.Collections.Generic;

using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Notifications;
using VELMERIX.Application.Views.Layouts.Notifications;
using ToastNotifications = VELMERIX.Application.Services.Notifications.ToastNotifications;
using VELMERIX.Common;
using VELMERIX.Controls.MVVM;


namespace VELMERIX.Application.Views.Layouts
{
	public class NotificationLayoutViewModel : ViewModel
	{
		#region constructor

		public NotificationLayoutViewModel()
		{
			var comparer = new NotificationItemComparer();

			// Description is passed as the item text selector, and the comparer below puts later
			// times first.
			Items = new FilteredCollection<NotificationItem>(
				CurrentDomain.ResolveService<NotificationService>().Items,
				item => item.Description,
				comparer);

            _notificationService = CurrentDomain.ResolveService<NotificationService>();
            NotificationsTabs = new NotificationsTabsViewModel();

            // Goes through the property setter, so the initial value is written back to the
            // service only if SetProperty reports a change from the false default.
            IsToastNotificationsEnabled = _notificationService.IsShowToastNotificationsEnabled;
            // Any mode other than the toggle mode leaves the toggle disabled.
            IsToastNotificationsToggleEnabled = _notificationService.ShowToastNotificationsMode == ToastNotifications.ToastNotificationsMode.ControlWithToggle;
        }

		#endregion

		#region implementation 

		public FilteredCollection<NotificationItem> Items { get; private set; }

		/// <summary>
		/// The tabs of the servers' alert bookmarks, beside the notifications.
		/// </summary>
		public NotificationsTabsViewModel NotificationsTabs { get; private set; }

		private NotificationItem _selectedItem;
		public NotificationItem SelectedItem
		{
			get { return _selectedItem; }
			set { SetProperty(ref _selectedItem, value); }
		}

        private bool _isToastNotificationsEnabled;
        public bool IsToastNotificationsEnabled
        {
            get { return _isToastNotificationsEnabled; }
            set
            {
                // Writes to the service only when the value changed, which avoids redundant
                // updates when a binding re-sets the same value.
                if(SetProperty(ref _isToastNotificationsEnabled, value))
                    _notificationService.IsShowToastNotificationsEnabled = _isToastNotificationsEnabled; 
            }
        }

        private bool _isToastNotificationsToggleEnabled;
        public bool IsToastNotificationsToggleEnabled
        {
            get { return _isToastNotificationsToggleEnabled; }
            set { SetProperty(ref _isToastNotificationsToggleEnabled, value); }
        }
        /// <summary>
        /// Sets SelectedItem, which raises its change notification so a bound view can select the
        /// notification.
        /// </summary>
        public void ActivateNotification(NotificationItem notification)
		{
			SelectedItem = notification;
		}

        private class NotificationItemComparer : Comparer<NotificationItem>
        {
            /// <summary>
            /// Expects both items to be non-null; the later time sorts first.
            /// </summary>
            public override int Compare(NotificationItem x, NotificationItem y)
            {
                if (x.Time < y.Time)
                    return 1;
                else if (x.Time > y.Time)
                    return -1;
                else
                    return 0;
            }
        }
        private readonly NotificationService _notificationService;

        #endregion
    }
}
