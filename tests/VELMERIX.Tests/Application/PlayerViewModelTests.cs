using System;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class PlayerViewModelTests
    {
        [Fact]
        public void ChannelIsActivatedByItsCookieAndLeavesThePlayerWhenDisposed()
        {
            var player = new PlayerViewModel();
            var first = player.CreateChannel(new ArchiveTrack(), null);
            var second = player.CreateChannel(new ArchiveTrack(), null);
            Assert.NotEqual(first.TrackCookie, second.TrackCookie);

            player.ActivateChannel(null, second.TrackCookie);
            Assert.Same(second, player.SelectedChannel);

            second.Dispose();
            Assert.Null(player.SelectedChannel);
            Assert.Equal(new[] { first }, player.Channels);
        }

        [Fact]
        public void InstantChannelPlaysItsIntervalFromItsTimeAndIsSelected()
        {
            var player = new PlayerViewModel();
            var time = new DateTime(2020, 5, 1, 10, 0, 0, DateTimeKind.Utc);

            var channel = player.CreateInstantChannel(new ArchiveTrack(), null, time.AddSeconds(-5), time.AddSeconds(15), time);

            Assert.Equal(time.AddSeconds(-5), player.FirstTime);
            Assert.Equal(time.AddSeconds(15), player.LastTime);
            Assert.Equal(time, player.CurrentTime);
            Assert.Same(channel, player.SelectedChannel);
        }
    }
}
