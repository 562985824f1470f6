/*
 * Shows one archive track in a layout viewport. The constructor opens a channel on the given
 * PlayerViewModel, creates a render source from it, and attaches digital PTZ, aspect ratio, VCA,
 * audio, motion and stream-info overlays before activating the channel. Playback notifications
 * arrive through the handler methods. Stream details go to StatusUpdater, which merges bursts of
 * calls into one Background-priority dispatcher call that writes the overlay view models.
 * Render-mode and PTZ status changes are marshalled to the domain dispatcher. Disposing sets a
 * flag first so that a queued update does nothing, then releases the controllers, the render
 * source and the channel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Quanelin.DomainResources;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services;
using VELMERIX.Application.Services.Libraries.Commands;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Application.Views.Media;
using VELMERIX.Common.Extensions;
using VELMERIX.Shared;
using VELMERIX.Streamer.ViewPortProcessing;
using Ralsavel.Diagnostics;
using Microsoft.TeamFoundation.MVVM;
using ViewPortRendering;
using ArchiveTrack = VELMERIX.Application.Services.Resources.ArchiveTrack;

namespace VELMERIX.Application.Portable
{
    /// <summary>
    /// This object is passed to CreateRenderSource, and the handler methods below receive stream
    /// info, status, substream and PTZ notifications.
    /// </summary>
    public class PortableViewPortViewModel : ViewPortViewModel, Quanelin.IManagedViewPortNotificationHandler
    {
        #region fields

        private readonly MaintainAspectRatioController _maintainAspectRatioController;
        private readonly DigitalPtzController _digitalPtzController;

        /// <summary>
        /// Overlay view models written by StatusUpdater; compression, resolution and motion status
        /// are also placed in the left overlay column.
        /// </summary>
        private readonly BitrateViewModel _bitrate = new BitrateViewModel();

        private readonly CompressionViewModel _compression = new CompressionViewModel();

        private readonly FrameRateViewModel _frameRate = new FrameRateViewModel();

        private readonly MotionDetectionStatusViewModel _motionDetectionStatus = new MotionDetectionStatusViewModel();

        private readonly PlayerViewModel _player;

        private readonly PlayerViewModel.PlayerChannel _playerChannel;

        private readonly ResolutionViewModel _resolution = new ResolutionViewModel();

        /// <summary>
        /// Created first in the constructor, so it captures the dispatcher of the constructing
        /// thread.
        /// </summary>
        private readonly StatusUpdater _statusUpdater;
        private readonly ArchiveTrack _track;

        private readonly VcaVisibilityController _vcaVisibilityController;

        /// <summary>
        /// Set at the start of Disposing and checked by StatusUpdater.Update, which may already be
        /// queued at that point.
        /// </summary>
        private bool _disposed;
        #endregion

        #region  construction

        public PortableViewPortViewModel(ArchiveTrack track, PlayerViewModel player)
        {
            // Dispatcher.CurrentDispatcher is taken here, so overlay updates run on whichever
            // thread constructs this view model.
            _statusUpdater = new StatusUpdater(this);

            IsEmpty = false;
            _player = player;
            _track = track;
            Title = _track.Title;

            // The snapshot command exists before the channel because CreateChannel receives it;
            // its Source is filled in once the render source exists.
            ExportSnapshotCommand = new ExportViewPortSourceSnapshotCommand
            {
                Title = Title
            };

            _playerChannel = _player.CreateChannel(_track, ExportSnapshotCommand);
            Trace.Assert(_playerChannel != null);

            RenderSource = _playerChannel.CreateRenderSource(this);
            Trace.Assert(RenderSource != null);

            // Date/time drawing is turned off only for media file players; every other player type
            // draws it.
            RenderSource.DateTimeDrawing = !(player is MediaFilePlayerViewModel);

            ExportSnapshotCommand.Source = RenderSource;

            // Digital PTZ state changes are forwarded to the base view model's OnStateChanged.
            _digitalPtzController = new DigitalPtzController(RenderSource);
            _digitalPtzController.StateChanged += OnDigitalPtzControllerStateChanged;

            // Right column order is audio toggle, digital PTZ toggle, aspect ratio toggle and
            // motion grid toggle; the PTZ picture-in-picture sits below the top.
            Overlays.Right.Add(new OverlayPresenterViewModel(OverlayVisibilityController,
                new InputAudioToggleViewModel(OverlayVisibilityController, _playerChannel)));

            Overlays.BelowTop.Add(
                new OverlayPresenterViewModel(OverlayVisibilityController,
                    new DigitalPtzPictureInPictureViewModel(RenderSource, _digitalPtzController)));

            Overlays.Right.Add(
                new OverlayPresenterViewModel(OverlayVisibilityController,
                    new DigitalPtzToggleViewModel(OverlayVisibilityController, _digitalPtzController)));

            // One instance is shared by the centre overlay and the PTZ toolbar, so both refer to
            // the same object.
            var digitalPtzOverlayViewModel =
                new DigitalPtzOverlayViewModel(OverlayVisibilityController, _digitalPtzController);

            Overlays.Center.Add(new OverlayPresenterViewModel(OverlayVisibilityController, digitalPtzOverlayViewModel));

            Overlays.Toolbars.Add(new OverlayPresenterViewModel(OverlayVisibilityController,
                new DigitalPtzToolbarViewModel(_digitalPtzController, digitalPtzOverlayViewModel)));

            Overlays.Left.Add(new OverlayPresenterViewModel(OverlayVisibilityController, _motionDetectionStatus));
            Overlays.Left.Add(new OverlayPresenterViewModel(OverlayVisibilityController, _compression));
            Overlays.Left.Add(new OverlayPresenterViewModel(OverlayVisibilityController, _resolution));

            // The VCA controller is registered with the overlay visibility controller instead of
            // adding an overlay itself.
            _vcaVisibilityController = new VcaVisibilityController(RenderSource);
            _vcaVisibilityController.RegisterVisibilityConsumers(OverlayVisibilityController);

            _maintainAspectRatioController = new MaintainAspectRatioController(RenderSource);
            Overlays.Right.Add(
                new OverlayPresenterViewModel(OverlayVisibilityController,
                    new MaintainAspectRatioToggleViewModel(_maintainAspectRatioController)));

            Overlays.Right.Add(
                new OverlayPresenterViewModel(OverlayVisibilityController,
                                              new MotionGridToggleViewModel(OverlayVisibilityController, RenderSource)));

            // The channel is activated last, once the render source, controllers and overlays
            // exist, using the track's server domain and the channel's cookie.
            _player.ActivateChannel(_track.Server.Domain, _playerChannel.TrackCookie);
        }

        #endregion

        #region props

        public override object Source
        {
            get { return _track; }
        }

        public ExportViewPortSourceSnapshotCommand ExportSnapshotCommand { get; set; }

        public ViewPortSource RenderSource { get; private set; }

        #endregion

        /// <summary>
        /// Only selection moves the player's selected channel to this one; deselection leaves it
        /// unchanged.
        /// </summary>
        protected override void OnSelectedChanged(bool value)
        {
            if (value)
                _player.SelectedChannel = _playerChannel;
        }

        /// <summary>
        /// The flag comes first so that an Update already queued on the dispatcher exits. The VCA
        /// controller, render source, PTZ controller and channel are then released in that order
        /// before the base class.
        /// </summary>
        protected override void Disposing()
        {
            _disposed = true;
            _vcaVisibilityController.SafeDispose();
            RenderSource.SafeDispose();
            RenderSource = null;
            _digitalPtzController.SafeDispose();
            _playerChannel.Dispose();
            base.Disposing();
        }

        /// <summary>
        /// Digital PTZ data is added to the saved viewport only while PTZ is enabled.
        /// </summary>
        protected override void OnGetViewPortData(LayoutViewPort data)
        {
            base.OnGetViewPortData(data);
            if (!_digitalPtzController.IsEnabled)
                return;
            _digitalPtzController.GetData(data); 
        }

        /// <summary>
        /// The PTZ controller receives the same storage after the base class has used it.
        /// </summary>
        protected override void OnSetPersistentData(Quanelin.Serialization.DataContractsStorage storage)
        {
            base.OnSetPersistentData(storage);
            _digitalPtzController.SetPersistentData(storage);
        }

        private void OnDigitalPtzControllerStateChanged(object sender, EventArgs e)
        {
            OnStateChanged();
        }

        /// <summary>
        /// Only the time, codec, image size and motion flag are kept; the video rectangle is not
        /// used.
        /// </summary>
        public void OnInfo(DateTime time, Quanelin.ImageCodec codec, System.Drawing.Size imageSize, bool motionDetected, RectangleF viewPortVideoRect)
        {
            _statusUpdater.SetStatus(time, codec, imageSize, motionDetected);
        }

        /// <summary>
        /// Both streams' bitrate and frame rate are stored; Update later picks one pair by the
        /// current substream.
        /// </summary>
        public void OnStatus(bool recordingStatus, int recordingError, int bitrate, double frameRate, int bitrate2, double fps2)
        {
            _statusUpdater.SetStatus(recordingStatus, recordingError, bitrate, frameRate, bitrate2, fps2);
        }

        public void OnSubstreamListUpdated(List<Quanelin.SubstreamInfo> list)
        {
        }

        /// <summary>
        /// Example: with substream 1 and bitrates 4000 and 512, the bitrate overlay shows 512; with
        /// substream 0 it would show 4000.
        /// </summary>
        public void OnCurrentSubstreamUpdated(Quanelin.SubstreamInfo substream)
        {
            _statusUpdater.SetSubstream(substream.Id, substream.Quality);
        }

        /// <summary>
        /// BeginInvoke to the domain dispatcher means the PTZ controller is changed only on that
        /// thread and this call returns at once.
        /// </summary>
        public void OnRenderModeListUpdated(Quanelin.RenderModeInfoEventArgs args)
        {
            CurrentDomain.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _digitalPtzController.SetModes(args.ModeList);
                }));
        }

        /// <summary>
        /// The dewarp flag and the controller's state change are applied together on the domain
        /// dispatcher.
        /// </summary>
        public void OnDigitalPtzStatusUpdated(Quanelin.DigitalPtzStatusEventArgs args)
        {
            CurrentDomain.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _digitalPtzController.IsDewarpEnabled = args.IsDewarpMode;
                    _digitalPtzController.OnStateChanged();
                }));
        }

        public void OnGpsPositionInfo(Quanelin.GpsPositionInfo args)
        {
            
        }

        /// <summary>
        /// Collects status from notification calls under one lock and pushes it to the owner's
        /// overlay view models on the dispatcher that created it, with at most one update pending
        /// at a time.
        /// </summary>
        private class StatusUpdater
        {
            private readonly object _syncRoot = new object();
            private readonly System.Windows.Threading.Dispatcher _dispatcher;
            private readonly PortableViewPortViewModel _owner;
            private int _bitrate;
            private int _bitrate2;
            private Quanelin.ImageCodec _codec;
            private double _frameRate;
            private double _frameRate2;
            private Size _imageSize;
            private bool _motionDetected;
            private int _recordingError;
            private bool _recordingStatus;
            private int _substream;
            private Quanelin.SubstreamQuality _substreamQuality;
            private DateTime _time;
            /// <summary>
            /// True while an Update call is queued and has not yet run; setters called meanwhile
            /// only overwrite fields.
            /// </summary>
            private bool _updateInvoked;

            public StatusUpdater(PortableViewPortViewModel owner)
            {
                _owner = owner;
                _dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            }

            public void SetStatus(DateTime time, Quanelin.ImageCodec codec, Size imageSize, bool motionDetected)
            {
                lock (_syncRoot)
                {
                    _time = time;
                    _codec = codec;
                    _imageSize = imageSize;
                    _motionDetected = motionDetected;
                    InvokeUpdate();
                }
            }

            public void SetStatus(bool recordingStatus, int recordingError, int bitrate, double frameRate,
                                  int bitrate2, double frameRate2)
            {
                lock (_syncRoot)
                {
                    _recordingStatus = recordingStatus;
                    _recordingError = recordingError;
                    _bitrate = bitrate;
                    _bitrate2 = bitrate2;
                    _frameRate = frameRate;
                    _frameRate2 = frameRate2;
                    InvokeUpdate();
                }
            }

            public void SetSubstream(int substream, Quanelin.SubstreamQuality quality)
            {
                lock (_syncRoot)
                {
                    _substream = substream;
                    _substreamQuality = quality;
                    InvokeUpdate();
                }
            }

            /// <summary>
            /// The setters already hold the lock, and Monitor locks are reentrant, so this nested
            /// lock succeeds. If an update is pending it will read the new values, so nothing more
            /// is queued.
            /// </summary>
            private void InvokeUpdate()
            {
                lock (_syncRoot)
                {
                    if (_updateInvoked)
                        return;
                    // Background priority runs after the dispatcher's higher-priority work, so
                    // many notifications collapse into one UI update.
                    _dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(Update));
                    _updateInvoked = true;
                }
            }

            /// <summary>
            /// Copies the latest values and clears the pending flag under the lock, so a setter
            /// arriving after the copy queues a fresh update; overlay properties are written
            /// outside the lock.
            /// </summary>
            private void Update()
            {
                Quanelin.ImageCodec codec;
                Size imageSize;
                bool motionDetected;
                int bitrate;
                double frameRate;
                lock (_syncRoot)
                {
                    var unused = _time;
                    codec = _codec;
                    imageSize = _imageSize;
                    motionDetected = _motionDetected;
                    var unused1 = _recordingStatus;
                    var unused2 = _recordingError;
                    // Substream 0 selects the first bitrate and frame rate, and any other id
                    // selects the second pair.
                    bitrate = _substream == 0 ? _bitrate : _bitrate2;
                    frameRate = _substream == 0 ? _frameRate : _frameRate2;
                    var unused3 = _substreamQuality;

                    _updateInvoked = false;
                }

                // A viewport disposed while this call waited in the queue stops here.
                if (_owner._disposed)
                    return;
                _owner._compression.Codec = codec;
                _owner._resolution.Resolution = imageSize;
                // True maps to Motion and false maps to Still.
                _owner._motionDetectionStatus.Status = motionDetected
                                                           ? MotionDetectionStatus.Motion
                                                           : MotionDetectionStatus.Still;
                _owner._frameRate.FrameRate = frameRate;
                _owner._bitrate.Bitrate = bitrate;
            }
        }
    }
}
