using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.MultiWindow;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class VideoWallItemTests
    {
        [Fact]
        public void AWallWithoutServerIsDisconnectedAndOneItsServerLacksIsMissing()
        {
            var orphan = new VideoWallItem(new VideoWall { Identifier = 7, Title = "Hall" });
            Assert.True(orphan.ServerDisconnected);
            Assert.False(orphan.VideoWallMissing);
            Assert.False(orphan.IsEnabled);

            var service = new ResourcesService();
            Server server = service.CreateServer();
            server.Title = "Central";
            var gone = new VideoWallItem(new VideoWall(server) { Identifier = 7, Title = "Hall" });
            Assert.False(gone.ServerDisconnected);
            Assert.True(gone.VideoWallMissing);
            Assert.False(gone.IsEnabled);
            Assert.Equal("Central", gone.ServerTitle);
        }
    }
}
