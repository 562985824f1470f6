/*
 * Checks that PlayerViewModel gives each channel its own TrackCookie and selects a channel by that
 * cookie. It also checks that disposing the selected channel clears the selection and removes the
 * channel from Channels.
 */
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

            // Disposing the channel alone does this; the test calls nothing on the player.
            second.Dispose();
            Assert.Null(player.SelectedChannel);
            Assert.Equal(new[] { first }, player.Channels);
        }
    }
}
