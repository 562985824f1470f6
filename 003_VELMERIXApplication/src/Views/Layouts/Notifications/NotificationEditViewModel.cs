/*
 * Backs the editor for one user bookmark. It shows an archive preview taken near the bookmark's
 * start time, a history built from the bookmark's comments and description, and commands to change
 * severity or state and to add a comment. Each server call is wrapped in a Request subclass, and
 * SetCurrentRequest keeps at most one as current; IsUpdating is true until that request completes.
 * Every completed request merges the bookmark it returns into Bookmark. A change to the Comments
 * collection raises History so the list is rebuilt.
 */
namespace VELMERIX.Application.Views.Layouts.Notifications
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using VELMERIX.Application.Services.Resources;
    using VELMERIX.Application.Views.Layouts.ViewPorts;
    using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
    using VELMERIX.Common.Extensions;
    using VELMERIX.Controls.MVVM;
    using Quanelin;
    using VELMERIX.Controls.Images;
    using Microsoft.TeamFoundation.MVVM;
    using CentralServer;
    using BookmarkReader = VELMERIX.Application.Services.Resources.BookmarkReader;

    public class NotificationEditViewModel : ViewModel
    {
        private readonly IArchiveSampleProvider _sampleProvider;
        private readonly ResourcesService _resourcesService;

        /// <summary>
        /// Holds the preview image source, or NoDataImage or NoArchiveImage when no usable sample
        /// exists.
        /// </summary>
        private object _image;
        private string _comment = string.Empty;

        /// <summary>
        /// The pending request whose completion ends the busy state; null when idle.
        /// </summary>
        private Request _request;

        public NotificationEditViewModel(IArchiveSampleProvider sampleProvider, UserBookmark bookmark)
        {
            _sampleProvider = sampleProvider;
            // Resolved from the current domain and used only to build UserButtons.
            _resourcesService = VELMERIX.Application.Domains.CurrentDomain.ResolveService<ResourcesService>();

            Bookmark = bookmark;

            // A weak subscription, so the Comments collection does not keep this view model alive;
            // the cast requires Comments to implement INotifyCollectionChanged.
            WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(
                (INotifyCollectionChanged)Bookmark.Comments, "CollectionChanged", OnCommentsCollectionChanged);

            // Read once from the server's feature flags; later changes to the flags are not picked
            // up.
            IsBookmarkHiddenStateSupported = Bookmark.Server.Features.HasFlag(Quanelin.ServerFeatures.AlertBookmarksHiddenState);

            ChangeSeverityCommand = new RelayCommand(OnChangeSeverity);
            ChangeStateCommand = new RelayCommand(OnChangeState);
            AddCommentCommand = new RelayCommand(OnAddComment);

            // Must run after Bookmark is set, because the sample request reads the bookmark's
            // channel and SinceTime.
            CreateSampleRequest();
        }

        public UserBookmark Bookmark { get; }

        public bool IsReadOnly
        {
            // Refresh returns early when this is true.
            get { return !this.Bookmark.CanUpdate; }
        }

        public object Image
        {
            get { return _image; }
            set { SetProperty(ref _image, value); }
        }

        public UserButtonsViewModel UserButtons
        {
            // Builds a new view model on every get, bound to the bookmark's channel.
            get { return new UserButtonsViewModel(new UserButtons(_resourcesService, Bookmark.Channel)); }
        }

        public ICommand ChangeSeverityCommand { get; private set; }
        public bool IsBookmarkHiddenStateSupported { get; private set; }
        public ICommand ChangeStateCommand { get; private set; }
        public ICommand AddCommentCommand { get; private set; }

        public List<HistoryItem> History
        {
            // Rebuilt on every get, so each change notification yields a fresh list.
            get { return GetHistory(); }
        }

        public string Comment
        {
            get { return _comment; }
            set { SetProperty(ref _comment, value); }
        }

        public bool IsUpdating
        {
            // SetCurrentRequest raises the change for this property whenever _request is replaced
            // or cleared.
            get { return _request != null; }
        }

        /// <summary>
        /// Re-reads this bookmark from its server and replaces any pending request with the
        /// refresh.
        /// </summary>
        public void Refresh()
        {
            if (IsReadOnly)
                return;

            if (Bookmark.Server.Active == false)
                return;

            SetCurrentRequest(new RefreshRequest(Bookmark));
        }

        private List<HistoryItem> GetHistory()
        {
            var historyList = new List<HistoryItem>();

            // Newest first: comments created at 10:05 and 10:00 come out in that order.
            foreach(var comment in Bookmark.Comments.OrderByDescending(x => x.Created))
            {
                var item = new HistoryItem
                {
                    User = comment.UserName,
                    Time = comment.Created,
                    Text = UserBookmarkCommentLocalizer.GetLocalized(comment)
                };

                historyList.Add(item);
            }

            // The description, when not empty, always comes last, after every comment; its Time
            // and User are left at their defaults.
            if (string.IsNullOrEmpty(this.Bookmark.Description) == false)
            {
                var item = new DescriptionHistoryItem
                {
                    Text = this.Bookmark.Description
                };

                historyList.Add(item);
            }

            return historyList;
        }

        private void OnCommentsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(() => History);
        }

        private void OnChangeSeverity(object param)
        {
            if (Bookmark.Server.Active == false)
                return;

            // The parameter must be a boxed Severity, or the cast throws.
            var severity = (Severity)param;

            // A null server request from the bookmark is ignored by the overload below, which
            // leaves the current request in place.
            SetCurrentRequest(Bookmark.SendUpdateSeverityRequest(severity));
        }

        private void OnChangeState(object param)
        {
            if (Bookmark.Server.Active == false)
                return;

            var state = (BookmarkState)param;

            SetCurrentRequest(Bookmark.SendUpdateStateRequest(state));
        }

        private void OnAddComment(object param)
        {
            // Whitespace-only input trims to empty and sends nothing.
            string comment = _comment.Trim();

            if (string.IsNullOrEmpty(comment))
                return;

            if (Bookmark.Server.Active == false)
                return;

            SetCurrentRequest(Bookmark.SendAddCommentRequest(comment));

            // The box is cleared once the send is attempted, even when the server returns no
            // request; it is not cleared when the server is inactive.
            Comment = string.Empty;
        }

        public class HistoryItem
        {
            public DateTime Time { get; set; }
            public string User { get; set; }
            public string Text { get; set; }
        }

        public class DescriptionHistoryItem : HistoryItem
        {
        }

        /// <summary>
        /// The base type for one server round trip. A subclass calls OnCompleted with the updated
        /// bookmark, or with null when none came back.
        /// </summary>
        private class Request
        {
            public event EventHandler<UserBookmark> Completed;

            protected void OnCompleted(UserBookmark bookmark)
            {
                if (Completed != null)
                    Completed(this, bookmark);
            }
        }

        private void OnSampleRequestCompleted(int cookie, ArchiveSampleProviderResultStatus status, ImageSource imageSource, DateTime imageTime)
        {
            const double maxImageOffsetInMinutes = 1f;

            // Accepts the sample only within one minute either side of SinceTime. For example,
            // with SinceTime 12:00:00, an image at 12:00:50 gives 0.83 minutes and is shown, while
            // one at 12:01:30 gives 1.5 minutes and becomes NoDataImage.
            Image = Math.Abs((imageTime - Bookmark.SinceTime).TotalMinutes) <= maxImageOffsetInMinutes ? imageSource : NoDataImage.Instance;
        }

        private void CreateSampleRequest()
        {
            var channel = Bookmark.Channel;
            var track = channel?.ArchiveTracks.GetDefault(ArchiveTrackCollection.GetDefaultOptions.PreferPrimary);
            // A missing channel, a missing default track or an inactive track server all show
            // NoArchiveImage without a request.
            if (track == null || track.Server.Active == false)
            {
                Image = NoArchiveImage.Instance;
                return;
            }

            // Requests a 320 by 240 sample at SinceTime; the result arrives in
            // OnSampleRequestCompleted.
            _sampleProvider.RequestSample(OnSampleRequestCompleted, track, Bookmark.SinceTime, 0, new System.Drawing.Size(320, 240), null);
        }

        private class RefreshRequest : Request
        {
            private readonly BookmarkReader _reader;

            public RefreshRequest(UserBookmark bookmark)
            {
                // The reader belongs to this request and is disposed on its first progress event.
                _reader = bookmark.Server.CreateBookmarkReader((BookmarkReaderOperationType)3);
                _reader.SearchProgress += OnReaderSearchProgress;

                var userRequest = new Quanelin.SearchUserBookmarkRequest
                {
                    BookmarkId = bookmark.Identifier
                };
                _reader.Search(userRequest);
            }

            private void OnReaderSearchProgress(object sender, BookmarkReaderSearchProgressEventArgs e)
            {
                // Only the first progress event is used: the handler detaches and the reader is
                // disposed before the result is read.
                _reader.SearchProgress -= OnReaderSearchProgress;
                _reader.Dispose();

                // An empty result completes with null, so Bookmark stays unchanged but the busy
                // state still ends.
                var result = e.Bookmarks.FirstOrDefault();
                this.OnCompleted(result);
            }
        }

        private class UpdateRequest : Request
        {
            private readonly ServerAsyncRequest _serverRequest;

            public UpdateRequest(ServerAsyncRequest serverRequest)
            {
                _serverRequest = serverRequest;
                _serverRequest.RequestCompleted += OnServerRequestCompleted;
            }

            private void OnServerRequestCompleted(object sender, ServerAsyncRequestCompletedEventArgs e)
            {
                // A result that is not a domain UserBookmark completes with null. Otherwise a new
                // UserBookmark is built on the request's server with the result's Id and filled
                // from the result.
                UserBookmark bookmark = null;
                var result = e.Result as Quanelin.DomainResources.UserBookmark;
                if (result != null)
                {
                    bookmark = new UserBookmark(_serverRequest.Server) { Identifier = result.Id };
                    bookmark.Update(e.Result);
                }

                this.OnCompleted(bookmark);
            }
        }

        private void SetCurrentRequest(Request request)
        {
            // The replaced request is detached first, so its later completion no longer reaches
            // OnRequestCompleted and is not merged.
            if (_request != null)
            {
                _request.Completed -= OnRequestCompleted;
                _request = null;
            }

            if (request != null)
            {
                _request = request;
                _request.Completed += OnRequestCompleted;
            }

            // Raised on every call, including a plain clear, so bindings on IsUpdating stay
            // current.
            RaisePropertyChanged(() => IsUpdating);
        }

        private void SetCurrentRequest(ServerAsyncRequest serverRequest)
        {
            // A null from the bookmark's Send methods is ignored rather than clearing the current
            // request.
            if (serverRequest == null)
                return;

            var request = new UpdateRequest(serverRequest);
            SetCurrentRequest(request);
        }

        private void OnRequestCompleted(object sender, UserBookmark e)
        {
            // The result is merged before the sender check, so any request that still delivers
            // here updates Bookmark.
            if (e != null)
                Bookmark.Update(e);

            // Only the current request clears _request and ends IsUpdating.
            if (_request != sender)
                return;

            SetCurrentRequest((Request)null);
        }
    }
}
