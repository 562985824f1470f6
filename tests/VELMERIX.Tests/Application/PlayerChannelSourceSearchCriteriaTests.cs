using System.Linq;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts;
using Xunit;

namespace VELMERIX.Tests.Application
{
    // The bookmark search asks each server for the bookmarks of the channels this criteria gives.
    public class PlayerChannelSourceSearchCriteriaTests
    {
        private static ArchiveTrack Track(Server server, bool withChannel = true)
        {
            return new ArchiveTrack(server) { Channel = withChannel ? new Channel(server) : null };
        }

        [Fact]
        public void AnyChannelGivesThePlayersTracksOfAChannelByServer()
        {
            var service = new ResourcesService();
            Server first = service.CreateServer(), second = service.CreateServer();
            var player = new PlayerViewModel();
            var criteria = new PlayerChannelSourceSearchCriteria(player, PlayerChannelSourceSearchCriteria.Behaviors.AllowAny | PlayerChannelSourceSearchCriteria.Behaviors.TrackChannelRequired);
            var a = Track(first);
            var b = Track(second);
            player.CreateChannel(a, null);
            player.CreateChannel(Track(first, withChannel: false), null);
            player.CreateChannel(b, null);

            var tracks = criteria.GetTracks();

            Assert.Equal(new[] { a }, tracks[first]);
            Assert.Equal(new[] { b }, tracks[second]);
            Assert.Equal(2, tracks.Count);
        }

        [Fact]
        public void TheSelectedChannelChoiceFollowsThePlayersSelection()
        {
            var server = new ResourcesService().CreateServer();
            var player = new PlayerViewModel();
            var criteria = new PlayerChannelSourceSearchCriteria(player, PlayerChannelSourceSearchCriteria.Behaviors.None);
            var a = player.CreateChannel(Track(server), null);
            var b = player.CreateChannel(Track(server), null);
            Assert.Equal(3, criteria.Sources.Count);
            criteria.SelectedSource = criteria.Sources[0];

            player.ActivateChannel(null, b.TrackCookie);
            Assert.Equal(new[] { b.Track }, criteria.GetTracks()[server]);

            player.ActivateChannel(null, a.TrackCookie);
            Assert.Same(criteria.Sources[0], criteria.SelectedSource);
            Assert.Equal(new[] { a.Track }, criteria.GetTracks()[server]);
        }
    }
}
