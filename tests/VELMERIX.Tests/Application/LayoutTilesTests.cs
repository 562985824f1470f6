/*
 * Checks which tile view model LayoutViewModel creates for a resource, and how media popups open a
 * channel. In live mode a channel gets a LiveViewModel with channel PTZ and a motion explorer
 * overlay, while a map and a sequence get their own tiles. In playback mode a channel with a track
 * is tied to the layout's player, and one without a track gets a trackless tile. The constructor
 * enters TestDomain before each test.
 */
using System;
using System.Linq;
using Garvanex.Maps;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using PlaybackViewModel = VELMERIX.Application.Views.Foregrounds.PlaybackViewModel;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Playback;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Shared.Visibility;
using Xunit;
using Channel = VELMERIX.Application.Services.Resources.Channel;

namespace VELMERIX.Tests.Application
{
    public class LayoutTilesTests
    {
        public LayoutTilesTests()
        {
            TestDomain.Enter();
        }

        /// <summary>
        /// Builds channel 3 with one archive track that points back at it, so playback has a track
        /// to pick.
        /// </summary>
        private static Channel ChannelWithTrack(out ArchiveTrack track)
        {
            var channel = new Channel { Identifier = 3, Title = "Gate" };
            track = new ArchiveTrack { Channel = channel };
            channel.ArchiveTracks.Add(track);
            return channel;
        }

        [Fact]
        public void ChannelGetsItsLiveTileInLiveAndItsTracksTileInPlaybackAMapItsMapTile()
        {
            var layout = new LayoutViewModel();
            var channel = ChannelWithTrack(out ArchiveTrack track);

            var live = Assert.IsType<LiveViewModel>(layout.CreateViewPortViewModel(null, channel));
            Assert.IsType<ChannelPtzController>(live.ActivePtzController);
            Assert.Contains(live.GetOverlays(new OverlayVisibilityController(new LayoutAppearanceService())).Right, x => x.OverlayType == OverlayType.SendToMotionExplorer);
            Assert.IsType<MapViewModel>(layout.CreateViewPortViewModel(null, new Map()));
            // A layout sequence as a tile source yields an EmptyViewModel.
            Assert.IsType<EmptyViewModel>(layout.CreateViewPortViewModel(null, new LayoutSequence(null)));

            layout.Mode = LayoutViewModelMode.Playback;
            var playback = Assert.IsType<MultiPlaybackViewModel>(layout.CreateViewPortViewModel(null, channel));
            Assert.Same(track, playback.Track);
            Assert.Same(channel, playback.Resource);
            // The playback tile adds its player channel to the layout's shared player, and
            // disposing the tile removes it again.
            Assert.Same(playback.PlayerChannel, layout.Player.Channels.Single());
            // A channel with no archive tracks still gets a tile, the trackless one.
            Assert.IsType<TracklessPlaybackViewModel>(layout.CreateViewPortViewModel(null, new Channel()));

            playback.Dispose();
            Assert.Empty(layout.Player.Channels);
        }
    
        [Fact]
        public void PlaybackPopupPlaysTheChannelFromItsTimeInThePlaybackTabAndOverLive()
        {
            var time = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            var args = new MediaPopupArgs { Flags = MediaPopupFlags.Playback, Time = time, SinceTime = time.AddMinutes(-1), TillTime = time.AddMinutes(1) };
            var channel = ChannelWithTrack(out ArchiveTrack track);

            LayoutViewModel playback = new PlaybackViewModel(null).Layout;
            Assert.True(playback.PopupResource(channel, args));
            var tile = Assert.IsType<MultiPlaybackViewModel>(playback.SelectedViewPort.ViewModel);
            Assert.Same(track, tile.Track);
            // The popup's time becomes the player's current time, and its since and till times
            // become the player's first and last times.
            Assert.Equal(time, playback.Player.CurrentTime);
            Assert.Equal(time.AddMinutes(-1), playback.Player.FirstTime);
            Assert.Equal(time.AddMinutes(1), playback.Player.LastTime);
            // A second popup with only a time moves the current time 30 seconds on and keeps the
            // first time at one minute before.
            playback.PopupResource(channel, new MediaPopupArgs { Flags = MediaPopupFlags.Playback, Time = time.AddSeconds(30) });
            Assert.Equal(time.AddSeconds(30), playback.Player.CurrentTime);
            Assert.Equal(time.AddMinutes(-1), playback.Player.FirstTime);

            var live = new LayoutViewModel();
            live.ActivateLayout(new Layout(null));
            // An empty popup in a live layout shows the channel live in the selected tile.
            live.PopupResource(channel, MediaPopupArgs.Empty);
            Assert.IsType<LiveViewModel>(live.SelectedViewPort.ViewModel);
            // A playback popup over live replaces that tile with an instant playback tile at the
            // given time, while the layout stays in live mode.
            Assert.True(live.PopupResource(channel, args));
            var instant = Assert.IsType<InstantPlaybackViewModel>(live.SelectedViewPort.ViewModel);
            Assert.Equal(time, instant.Player.CurrentTime);
            Assert.Equal(LayoutViewModelMode.Live, live.Mode);
        }
    }
}
