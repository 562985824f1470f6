/*
 * Adapts the notification dispatcher's element callbacks for user-bookmark notifications. It
 * creates a NotificationViewModel per notification, updates that view model in place, and turns
 * adds, removals and resets into events for its owner. It subscribes in its constructor with a
 * per-subscription limit and unsubscribes on Dispose. After that, every callback except
 * CreateElement returns without raising anything.
 */
using System;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.Notifications;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    public class UserBookmarkNotificationSubscription : INotificationSubscription
    {
        /// <summary>
        /// Read once per process from the registry and shared by all instances; 500 when the key is
        /// absent.
        /// </summary>
        private static readonly int MaxNotifications = CurrentDomain.Registry.ReadInteger("UserBookmarkNotificationSubscription::MaxNotifications", 500);

        private readonly NotificationDispatcher _dispatcher;
        private readonly Services.Resources.IArchiveSampleProvider _sampleProvider;
        private bool _disposed;

        public UserBookmarkNotificationSubscription(NotificationDispatcher dispatcher, INotificationFilter filter, Services.Resources.IArchiveSampleProvider sampleProvider)
        {
            _dispatcher = dispatcher;
            _sampleProvider = sampleProvider;
            // Subscribes during construction; the dispatcher hands over what it holds later, once
            // the owner has attached its handlers.
            _dispatcher.Subscribe(this, filter, MaxNotifications);
        }

        public event EventHandler ElementsReset;
        public event EventHandler<ElementAddedEventArgs> ElementAdded;
        public event EventHandler<NotificationViewModel> ElementRemoved;

        /// <summary>
        /// Assumes the notification is a UserBookmarkNotification; the cast throws otherwise.
        /// </summary>
        public object CreateElement(NotificationData data)
        {
            var notification = (UserBookmarkNotification)data.Notification;
            return new NotificationViewModel(_sampleProvider, notification.Bookmark);
        }

        public void Reset()
        {
            if (_disposed)
                return;
            ElementsReset?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Keeps the existing view model and copies the new bookmark state into it, so views bound
        /// to it update without the item being replaced.
        /// </summary>
        public void UpdateElement(object element, NotificationData data, bool isFiltered)
        {
            if (_disposed)
                return;
            var notification = (UserBookmarkNotification)data.Notification;
            var viewModel = (NotificationViewModel)element;
            viewModel.IsFiltered = isFiltered;
            viewModel.Bookmark.Update(notification.Bookmark);
        }

        /// <summary>
        /// The anchor element is passed to listeners unchanged next to the new view model.
        /// </summary>
        public void AddElement(object element, object anchorElement)
        {
            if (_disposed)
                return;
            var eventArgs = new ElementAddedEventArgs
            {
                ViewModel = (NotificationViewModel)element,
                AnchorViewModel = (NotificationViewModel)anchorElement
            };
            ElementAdded?.Invoke(this, eventArgs);
        }

        public void RemoveElement(object element)
        {
            if (_disposed)
                return;
            var viewModel = (NotificationViewModel)element;
            ElementRemoved?.Invoke(this, viewModel);
        }

        public void EndUpdate()
        {
        }

        /// <summary>
        /// Unsubscribes only on the first call; the flag then stops later callbacks from reaching
        /// listeners.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
                return;
            _dispatcher.Unsubscribe(this);
            _disposed = true;
        }

        public class ElementAddedEventArgs : EventArgs
        {
            public NotificationViewModel ViewModel { get; set; }
            public NotificationViewModel AnchorViewModel { get; set; }
        }
    }
}
