/*
 * Wraps one user bookmark as a list item. It tracks whether the item is selected and whether it
 * passes the filter, and it creates the bookmark editor only when first needed. When it is
 * dragged, it hands out the bookmark only if the bookmark's server is active.
 */
using System;
using System.Windows;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    public class NotificationViewModel : ViewModel, IDragDataAware
    {
        private readonly Services.Resources.IArchiveSampleProvider _sampleProvider;
        private NotificationEditViewModel _editViewModel;
        private bool _isSelected;
        /// <summary>
        /// Starts true, so a new item counts as matching until the subscription sets the value.
        /// </summary>
        private bool _isFiltered = true;

        public NotificationViewModel(Services.Resources.IArchiveSampleProvider sampleProvider, UserBookmark bookmark)
        {
            _sampleProvider = sampleProvider;
            Bookmark = bookmark;
        }

        public event EventHandler IsSelectedChanged;

        public object Identifier { get; set; }
        public Server Server => Bookmark.Server;
        public UserBookmark Bookmark { get; }

        /// <summary>
        /// Created on first access and reused after that, so each notification has one editor built
        /// from the same sample provider and bookmark.
        /// </summary>
        public NotificationEditViewModel EditViewModel => _editViewModel ?? (_editViewModel = new NotificationEditViewModel(_sampleProvider, Bookmark));

        public bool IsFiltered
        {
            get { return _isFiltered; }
            set { SetProperty(ref _isFiltered, value); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // The event fires only when SetProperty reports a real change, so assigning the
                // same value twice raises it once.
                if (SetProperty(ref _isSelected, value))
                    OnIsSelectedChanged();
            }
        }

        /// <summary>
        /// Returns null while the bookmark's server is inactive; otherwise the bookmark itself is
        /// the drag payload.
        /// </summary>
        public object GetDragData()
        {
            if (!Bookmark.Server.Active)
                return null;
            return Bookmark;
        }

        protected virtual void OnIsSelectedChanged()
        {
            IsSelectedChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
