/*
 * Event data for an alert bookmark update: an integer error code plus the bookmarks it changed,
 * both set by the constructor and replaceable through setters.
 */
using System.Collections.Generic;

using Quanelin.DomainResources;

namespace Quanelin
{
    public class AlertBookmarksUpdatingEventArgs
    {
        public AlertBookmarksUpdatingEventArgs(int errorCode, List<UserBookmark> updatedBookmarks)
        {
            m_oErrorCode = errorCode;
            // The list is kept by reference, not copied, so later changes the caller makes to it
            // show through UpdatedBookmarks.
            m_cUpdatedBookmarks = updatedBookmarks;
        }

        public int ErrorCode
        {
            get { return m_oErrorCode; }
            set { m_oErrorCode = value; }
        }

        /// <summary>Gets or sets the list of updated bookmarks.</summary>
        public List<UserBookmark> UpdatedBookmarks
        {
            get { return m_cUpdatedBookmarks; }
            set { m_cUpdatedBookmarks = value; }
        }

        private int m_oErrorCode;

        private List<UserBookmark> m_cUpdatedBookmarks;
    }
}
