/*
 * Tests UserIdleWatcher with a 15-minute timeout and the SystemSettings reaction, against a server
 * connected through ConnectToStandIn.
 */
using System;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Settings.Enums;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class UserIdleWatcherTests
    {
        [Fact]
        public void TheIdleCheckDisconnectsTheStandInsServerOnceTheTimeoutHasPassed()
        {
            var service = new ResourcesService();
            service.Activate();
            TestDomain.Use(service);
            var watcher = new UserIdleWatcher(() => TimeSpan.FromMinutes(15), () => UserIdleReactionType.SystemSettings);
            try
            {
                Server server = TestDomain.ConnectToStandIn(service, "admin");

                // Check takes the idle time directly. At 14 minutes the time is under the timeout
                // and the connection is left alone.
                watcher.Check(TimeSpan.FromMinutes(14));
                Assert.True(server.IsConnected);

                // Exactly 15 minutes is enough: the server disconnects and its Connect flag is
                // cleared as well.
                watcher.Check(TimeSpan.FromMinutes(15));
                Assert.False(server.IsConnected);
                Assert.False(server.Connect);
            }
            finally
            {
                // The watcher is disposed before the service it acts on is deactivated.
                watcher.Dispose();
                service.Deactivate();
            }
        }
    }
}
