/*
 * View model for a single playback tile of an external service event. The constructor builds a
 * player, opens an instant channel on the event channel's default archive track around the event
 * time, wraps that channel in a render source and points the snapshot export command at it. The
 * tile offers itself as its only render source with one viewport, and Dispose releases what the
 * constructor created.
 */
using Quanelin;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Application.Services.Libraries.Commands;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using Microsoft.TeamFoundation.MVVM;
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using ExternalServiceEvent = VELMERIX.Application.Services.Resources.ExternalServiceEvent;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Playback
{
    public class PlaybackViewModel : NotifyPropertyChanged, IRenderSourceProvider, IManagedViewPortNotificationHandler, IDisposable
    {
        #region [Fields]
        private readonly ForegroundsViewModel _foregrounds;
        private readonly PlayerViewModel.PlayerChannel _playerChannel;
        #endregion

        #region [Constructors]
        public PlaybackViewModel(ForegroundsViewModel foregrounds, ExternalServiceEvent @event)
        {
            _foregrounds = foregrounds;
            Event = @event;

            // Playback
            Player = new PlayerViewModel(null);
            var exportSnapshotCommand = new ExportViewPortSourceSnapshotCommand(CurrentDomain.ResolveService<LibraryService>());
            var eventTime = Event.Time;
            // The channel covers five seconds before to fifteen seconds after the event, and the
            // event time is also passed as the last argument; for an event at time T the range is
            // T-5 s to T+15 s.
            _playerChannel = Player.CreateInstantChannel(Event.Channel.ArchiveTracks.GetDefault(), exportSnapshotCommand, eventTime - TimeSpan.FromSeconds(5), eventTime + TimeSpan.FromSeconds(15), eventTime);
            // This object is passed in and implements IManagedViewPortNotificationHandler, whose
            // methods below are all left empty.
            RenderSource = _playerChannel.CreateRenderSource(this);

            // Visual
            exportSnapshotCommand.Title = Event.Channel.Title;
            exportSnapshotCommand.Source = RenderSource;
            // The view model itself is the single source, paired with one viewport spanning the
            // unit rectangle from (0,0) to (1,1).
            Sources = new BindingCollection<object>() { this };
            ViewPorts = new Rect[] { new Rect(0, 0, 1, 1) };

            // Commands
            StartPlaybackCommand = new RelayCommand(OnStartPlayback);
            CloseCommand = new RelayCommand(OnClose, CanClose);
        }
        #endregion

        #region [Properties]
        public ExternalServiceEvent Event { get; private set; }
        public BindingCollection<object> Sources { get; private set; }
        public Rect[] ViewPorts { get; private set; }
        public ViewPortRendering.ViewPortSource RenderSource { get; private set; }
        public PlayerViewModel Player { get; private set; }
        public ICommand StartPlaybackCommand { get; private set; }
        public ICommand CloseCommand { get; private set; }
        #endregion

        #region [IManagedViewPortNotificationHandler]
        public void OnInfo(DateTime time, ImageCodec codec, System.Drawing.Size imageSize, bool motionStatus, RectangleF viewPortVideoRect)
        {
        }

        public void OnRenderModeListUpdated(RenderModeInfoEventArgs args)
        {
        }

        public void OnDigitalPtzStatusUpdated(DigitalPtzStatusEventArgs args)
        {
        }

        public void OnStatus(bool recordingStatus, int recordingError, int bitrate, double fps, int bitrate2, double fps2)
        {
        }

        public void OnSubstreamListUpdated(System.Collections.Generic.List<SubstreamInfo> list)
        {
        }

        public void OnCurrentSubstreamUpdated(SubstreamInfo substream)
        {
        }

        public void OnGpsPositionInfo(GpsPositionInfo args)
        {
        }
        #endregion

        #region [IDisposable]
        public void Dispose()
        {
            // Released in reverse order of creation: the render source came from the channel, and
            // the channel came from the player.
            RenderSource.SafeDispose();
            _playerChannel.SafeDispose();

            Player.SafeDispose();
        }
        #endregion

        #region [Actions]
        private void OnStartPlayback()
        {
            // Opens playback on the channel's track using the player's first and last times;
            // FirstTime is passed as two of the arguments.
            _foregrounds.ActivatePlayback(_playerChannel.Track, Player.FirstTime, Player.FirstTime, Player.LastTime);
        }

        private bool CanClose(object obj)
        {
            // Always false, so CloseCommand stays disabled; OnClose throws if it is executed
            // regardless.
            return false;
        }

        private void OnClose(object obj)
        {
            throw new InvalidOperationException();
        }
        #endregion
    }
}
