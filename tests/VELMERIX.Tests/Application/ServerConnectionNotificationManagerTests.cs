using System.Reflection;
using VELMERIX.Application.Services.Notifications.ServerConnectionNotifications;
using VELMERIX.Application.Services.Resources;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class ServerConnectionNotificationManagerTests
    {
        private readonly ResourcesService _resources = new ResourcesService();

        /// <summary>
        /// What the server's connection does on a status change (Server.Connection).
        /// </summary>
        private void Raise(string method, Server server)
        {
            typeof(ResourcesService).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_resources, new object[] { server });
        }

        [Fact]
        public void DisconnectIsNotifiedOnceAndClearedOnReconnect()
        {
            Server server = _resources.CreateServer();
            var manager = new ServerConnectionNotificationManager(_resources);

            Raise("OnServerDisconnected", server);
            Raise("OnServerDisconnected", server);
            var whileDown = manager.DisconnectedServers;
            Raise("OnServerConnected", server);

            Assert.Equal(new[] { server }, whileDown);
            Assert.Empty(manager.DisconnectedServers);
        }

        [Fact]
        public void RemovedServerAndDisposedManagerKeepNoNotification()
        {
            Server removed = _resources.CreateServer();
            _resources.AddServer(removed, false);
            Server other = _resources.CreateServer();
            var manager = new ServerConnectionNotificationManager(_resources);

            Raise("OnServerDisconnected", removed);
            _resources.RemoveServer(removed);
            manager.Dispose();
            Raise("OnServerDisconnected", other);

            Assert.Empty(manager.DisconnectedServers);
        }
    }
}
