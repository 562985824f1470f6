/*
 * Collects stream status reported through OnInfo, OnStatus and OnCurrentSubstreamUpdated into one
 * snapshot and applies it to whichever overlay view models are set, on the dispatcher of the
 * thread that built the updater. Each report writes its fields under a lock and queues at most one
 * background-priority Update at a time. Reports arriving before that Update runs only overwrite
 * the snapshot, so a burst ends in a single refresh. Update copies the snapshot, clears the
 * pending flag and then sets each non-null overlay outside the lock.
 */
using Quanelin;
using System;
using System.Windows.Threading;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using System.Threading;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class StatusOverlaysUpdater : IDisposable
    {
        private readonly Dispatcher _dispatcher;
        private bool _updateInvoked;
        private bool _disposed;
        private Data _data;
        private readonly object _syncRoot = new object();

        public StatusOverlaysUpdater()
        {
            // Must be built on a thread that has a dispatcher; FromThread returns null otherwise
            // and construction fails.
            _dispatcher = Dispatcher.FromThread(Thread.CurrentThread);
            if (_dispatcher == null)
                throw new InvalidOperationException();
        }

        public CompressionViewModel CompressionOverlay {
            get;
            set;
        }

        public ResolutionViewModel ResolutionOverlay {
            get;
            set;
        }

        public MotionDetectionStatusViewModel MotionDetectionStatusOverlay {
            get;
            set;
        }

        public RecordingStatusViewModel RecordingStatusOverlay {
            get;
            set;
        }

        public BitrateViewModel BitrateOverlay {
            get;
            set;
        }

        public FrameRateViewModel FrameRateOverlay {
            get;
            set;
        }

        public void Dispose()
        {
            // Stops Update from touching the overlays; the first Update that sees this returns
            // without clearing _updateInvoked, so no further updates are queued after it.
            _disposed = true;
        }

        public void OnInfo(DateTime time, ImageCodec codec, System.Drawing.Size imageSize, bool motionDetected)
        {
            lock (_syncRoot)
            {
                _data.Time = time;
                _data.Codec = codec;
                _data.ImageSize = imageSize;
                _data.MotionDetectionStatus = motionDetected ? MotionDetectionStatus.Motion : MotionDetectionStatus.Still;
                InvokeUpdate();
            }
        }

        public void OnStatus(bool recordingStatus, int recordingError, int bitrate, double frameRate, int bitrate2, double frameRate2)
        {
            lock (_syncRoot)
            {
                // The state is Faulty only while recording with a nonzero error code; when not
                // recording it is Disabled whatever the error code.
                _data.RecordingStatus = recordingStatus ? (recordingError == 0 ? RecordingStatus.Operable : RecordingStatus.Faulty) : RecordingStatus.Disabled;
                _data.Bitrate = bitrate;
                _data.Bitrate2 = bitrate2;
                _data.FrameRate = frameRate;
                _data.FrameRate2 = frameRate2;
                InvokeUpdate();
            }
        }

        public void OnCurrentSubstreamUpdated(SubstreamInfo substream)
        {
            lock (_syncRoot)
            {
                // The substream id selects which bitrate and frame-rate pair Update shows: 0 picks
                // the first pair, any other id the second.
                _data.Substream = substream.Id;
                _data.SubstreamQuality = substream.Quality;
                InvokeUpdate();
            }
        }

        /// <summary>
        /// A struct, so the assignment in Update copies the whole snapshot and the overlays get one
        /// consistent set of values while reporters keep writing.
        /// </summary>
        private struct Data
        {
            public DateTime Time;
            public ImageCodec Codec;
            public System.Drawing.Size ImageSize;
            public MotionDetectionStatus MotionDetectionStatus;
            public RecordingStatus RecordingStatus;
            public int Bitrate;
            public int Bitrate2;
            public double FrameRate;
            public double FrameRate2;
            public int Substream;
            public SubstreamQuality SubstreamQuality;
        };

        private void InvokeUpdate()
        {
            // The reporters already hold this lock; Monitor locks are reentrant, so taking it
            // again does not block.
            lock (_syncRoot)
            {
                // While an Update is queued and not yet started, further reports only change the
                // snapshot.
                if (_updateInvoked)
                    return;

                _dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(Update));
                // The flag is set under the same lock as the check, so two reporting threads
                // cannot both queue an Update.
                _updateInvoked = true;
            }
        }

        private void Update()
        {
            if (_disposed)
                return;

            Data data;
            lock (_syncRoot)
            {
                data = _data;
                // Clearing the flag together with the copy means any report after this point
                // queues a fresh Update, so no change is lost.
                _updateInvoked = false;
            }

            SetStatus(CompressionOverlay, data.Codec, (o, v) => o.Codec = v);
            SetStatus(ResolutionOverlay, data.ImageSize, (o, v) => o.Resolution = v);
            SetStatus(MotionDetectionStatusOverlay, data.MotionDetectionStatus, (o, v) => o.Status = v);
            SetStatus(RecordingStatusOverlay, data.RecordingStatus, (o, v) =>  o.Status = v);
            // Example: with Substream 1, Bitrate 4000 and Bitrate2 512, the bitrate overlay shows
            // 512.
            SetStatus(BitrateOverlay, (data.Substream == 0) ? data.Bitrate : data.Bitrate2, (o, v) => o.Bitrate = v);
            SetStatus(FrameRateOverlay, (data.Substream == 0) ? data.FrameRate : data.FrameRate2, (o, v) => o.FrameRate = v);
        }

        /// <summary>
        /// Skips overlays the owner never assigned, so any subset of the six may be set.
        /// </summary>
        private static void SetStatus<TObject, TValue>(TObject obj, TValue value, Action<TObject, TValue> setter)
        {
            if (obj == null)
                return;

            setter(obj, value);
        }
    }
}
