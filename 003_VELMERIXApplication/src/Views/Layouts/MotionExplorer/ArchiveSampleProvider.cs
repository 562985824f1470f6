/*
 * Serves archive video samples: each request goes to an inner Quanelin provider for all track
 * streams, and the caller's callback is stored under the returned cookie. The inner provider
 * reports results back through OnResultCompleted. A successful result's JPEG bytes are decoded
 * into a frozen image, and delivery is queued on the application dispatcher at background
 * priority. The callback is looked up at delivery time, so aborted requests are dropped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Views.Layouts.MotionExplorer
{
    /// <summary>Provides video samples to the motion explorer.</summary>
    public class ArchiveSampleProvider : IArchiveSampleProvider, Quanelin.IArchiveSampleProviderSink, IDisposable
    {
        /// <summary>Creates a new <see cref="ArchiveSampleProvider"/>.</summary>
        public ArchiveSampleProvider()
        {
            // Passes itself as the sink, so the inner provider reports each finished request
            // through OnResultCompleted.
            _provider = new Quanelin.ArchiveSampleProvider(this);
        }

        /// <inheritdoc />
        public int RequestSample(SampleRequestCompletedCallback callback, ArchiveTrack track, DateTime time)
        {
            int cookie = _provider.RequestSample(track.Server.Domain, track.DomainTrack, time, Quanelin.DomainResources.ArchiveTrackStreams.All);
            // Keyed by cookie so the completion handler can find the caller.
            _callbacks[cookie] = callback;
            return cookie;
        }

        /// <inheritdoc />
        public void AbortRequest(int cookie)
        {
            _provider.AbortRequest(cookie);
            // Removing the entry makes any result that still arrives for this cookie skip the
            // callback.
            _callbacks.Remove(cookie);
        }

        /// <inheritdoc />
        public void OnResultCompleted(int cookie, Quanelin.ArchiveSampleProviderResult result)
        {
            ImageSource image = null;
            if (result.Status == Quanelin.ArchiveSampleProviderResultStatus.Successful)
            {
                using (MemoryStream ms = new MemoryStream(result.SampleData))
                {
                    // OnLoad reads all pixels now, so the stream can be disposed, and Freeze lets
                    // the frame be used on the dispatcher thread.
                    var decoder = new JpegBitmapDecoder(ms, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
                    image = decoder.Frames[0];
                    image.Freeze();
                }
            }

            DispatcherExtensions.BeginInvoke(CurrentDomain.Dispatcher, DispatcherPriority.Background, new Action(delegate
            {
                // Looked up on the dispatcher, so an abort that runs before this still suppresses
                // delivery. A failed result arrives with a null image.
                var callback = _callbacks.TryGetOrNull(cookie);
                if (callback == null)
                    return;

                callback(cookie, result.Status, image, result.SampleTime);
            }));
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _provider.SafeDispose();
        }

        readonly Quanelin.ArchiveSampleProvider _provider;
        readonly Dictionary<int, SampleRequestCompletedCallback> _callbacks = new Dictionary<int, SampleRequestCompletedCallback>();
    }
}
