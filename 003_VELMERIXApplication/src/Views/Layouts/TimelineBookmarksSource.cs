/*
 * Exposes one archive track's user bookmarks as a live collection that a timeline can enumerate
 * and watch. The constructor starts a bookmark search for the track's channel. Each batch that
 * arrives, from search progress or later updates, is wrapped, appended to an internal list and
 * announced one item at a time through CollectionChanged. Dispose releases the reader.
 */
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.TimelineControls;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace VELMERIX.Application.Views.Layouts
{
    public class TimelineBookmarksSource : IEnumerable<ITimelineBookmark>, INotifyCollectionChanged, IDisposable
    {
        const int BookmarkLimit = 1000;

        readonly BookmarkReader _reader;
        readonly List<ITimelineBookmark> _bookmarks = new List<ITimelineBookmark>();

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public TimelineBookmarksSource(ArchiveTrack track)
        {
            var channel = track.Channel;
            // A track without a channel creates no reader and starts no search, so the collection
            // stays empty.
            if (channel == null)
                return;
            _reader = channel.Server.CreateBookmarkReader(Quanelin.BookmarkReaderOperationType.Timeline);
            _reader.SearchProgress += OnReaderSearchProgress;
            _reader.Update += OnReaderUpdate;
            // Requests at most BookmarkLimit rows for this one channel. SendUpdates lets the
            // reader keep raising Update after the first search.
            var request = new Quanelin.SearchUserBookmarkRequest {
                RowCountLimit = BookmarkLimit,
                Channels = new List<Int32>() { channel.Identifier },
                SendUpdates = true
            };
            _reader.Search(request);
        }

        public IEnumerator<ITimelineBookmark> GetEnumerator()
        {
            return _bookmarks.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            _reader.SafeDispose();
        }

        private void OnReaderSearchProgress(object sender, BookmarkReaderSearchProgressEventArgs e)
        {
            // A missing or empty batch adds nothing and raises no event.
            if (e.Bookmarks == null || e.Bookmarks.Count == 0)
                return;
            foreach (var userBookmark in e.Bookmarks)
            {
                var bookmark = new Timeline.TimelineBookmark(userBookmark, null);
                _bookmarks.Add(bookmark);
                // Each bookmark gets its own single-item Add notification, raised after it is in
                // the list, so a listener that enumerates already sees it.
                if (CollectionChanged != null)
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, bookmark));
            }
        }

        private void OnReaderUpdate(object sender, BookmarkReaderSearchProgressEventArgs e)
        {
            // Updates take the same path as search progress, so their bookmarks are appended as
            // new items and never replace existing ones.
            OnReaderSearchProgress(sender, e);
        }
    }
}
