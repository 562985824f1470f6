using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Services.Resources;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class VideoWallCommandsTests
    {
        private class ScreenHandler : IVideoWallCommandHandler
        {
            public readonly List<string> ViewPorts = new List<string>();

            public void OnLayoutUpdated(Layout layout, bool sequenceRunning, string initiator)
            {
            }

            public void OnLayoutViewPortUpdated(int index, ViewPortData viewPort, string initiator)
            {
                ViewPorts.Add(index + " " + viewPort.ResourceIdentifier + " " + initiator);
            }
        }

        [Fact]
        public void TheStandInsWallHasItsScreensAndItsCommandReachesTheScreensHandler()
        {
            var service = new ResourcesService();
            service.Activate();
            Server server = service.CreateServer();
            server.Host = "localhost";
            server.User = "admin";
            server.Password = "admin";
            var left = new ScreenHandler();
            var right = new ScreenHandler();
            server.SubscribeVideoWallCommands(left, 500, 501);
            server.SubscribeVideoWallCommands(right, 500, 502);
            service.AddServer(server, true);
            server.Connect = true;

            VideoWall wall = Assert.Single(server.VideoWalls);
            Assert.Equal("Control room", wall.Title);
            Assert.Equal(new[] { "Left", "Right" }, wall.Screens.Select(x => x.Title));
            Assert.Equal(new[] { "0 100 admin" }, left.ViewPorts);
            Assert.Empty(right.ViewPorts);
        }
    }
}
