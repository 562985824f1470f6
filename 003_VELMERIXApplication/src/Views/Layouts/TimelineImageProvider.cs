/*
 * Turns timeline image requests into asynchronous sample requests on an archive track and routes
 * each result back to its request object. CreateRequest starts a sample request, wraps the
 * returned integer cookie in a nested Request and records it in a dictionary. The completion
 * callback and Request.Abort both remove that entry, so whichever comes first wins. Dispose aborts
 * everything still pending, after which CreateRequest throws and the other paths do nothing.
 */
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.TimelineControls;
using Quanelin;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media;

namespace VELMERIX.Application.Views.Layouts
{
    public class TimelineImageProvider : ITimelineImageProvider, IDisposable
    {
        private readonly Services.Resources.IArchiveSampleProvider _sampleProvider;
        private readonly ArchiveTrack _track;
        /// <summary>
        /// Pending requests keyed by the provider's cookie; entries leave on completion or abort,
        /// so each cookie is acted on at most once here.
        /// </summary>
        private readonly Dictionary<Int32, Request> _requests = new Dictionary<Int32, Request>();
        private Boolean _disposed;

        public TimelineImageProvider(Services.Resources.IArchiveSampleProvider sampleProvider, ArchiveTrack track)
        {
            if (sampleProvider == null) throw new ArgumentNullException();
            if (track == null) throw new ArgumentNullException();
            _sampleProvider = sampleProvider;
            _track = track;
        }

        public ITimelineImageRequest CreateRequest(DateTime time)
        {
            if (_disposed) throw new ObjectDisposedException(GetType().Name);
            // Asks for a decoded 256 by 144 frame at the given time; the result arrives later
            // through SampleRequestCompleted with this same cookie.
            var cookie = _sampleProvider.RequestSample(SampleRequestCompleted, _track, time, ArchiveSampleProviderRequestFlags.Decode, new Size(256, 144));
            var request = new Request(this, cookie);
            // Indexer assignment, so a repeated cookie replaces the earlier Request instead of
            // throwing.
            _requests[cookie] = request;
            return request;
        }

        public void Dispose()
        {
            if (_disposed) return;
            // Only requests still pending remain in the dictionary, so finished or aborted ones
            // are not aborted again.
            foreach (var pair in _requests) _sampleProvider.AbortRequest(pair.Key);
            _requests.Clear();
            _disposed = true;
        }

        private void AbortRequest(Int32 cookie)
        {
            if (_disposed) return;
            // Removing before aborting means a second Abort, or one after completion, finds no
            // entry and never reaches the provider.
            var request = _requests.TryGetAndRemove(cookie);
            if (request == null) return;
            _sampleProvider.AbortRequest(cookie);
        }

        private void SampleRequestCompleted(Int32 cookie, ArchiveSampleProviderResultStatus status, ImageSource imageSource, DateTime imageTime)
        {
            // Results arriving after Dispose are dropped without raising Completed.
            if (_disposed) return;
            var request = _requests.TryGetAndRemove(cookie);
            if (request == null) return;
            request.SetCompleted(status, imageSource, imageTime);
        }

        class Request : ITimelineImageRequest
        {
            private readonly TimelineImageProvider _owner;
            private readonly Int32 _cookie;

            public Request(TimelineImageProvider owner, Int32 cookie)
            {
                _owner = owner;
                _cookie = cookie;
            }

            public event EventHandler<TimelineImageRequestCompletedEventArgs> Completed;

            public void SetCompleted(ArchiveSampleProviderResultStatus status, ImageSource imageSource, DateTime imageTime)
            {
                // Copying the delegate keeps an unsubscribe between the check and the call from
                // leaving it null.
                EventHandler<TimelineImageRequestCompletedEventArgs> handler = Completed;
                if (handler != null)
                {
                    handler(this, new TimelineImageRequestCompletedEventArgs { Image = imageSource, ImageTime = imageTime });
                }
            }

            public void Abort()
            {
                _owner.AbortRequest(_cookie);
            }
        }
    }
}
