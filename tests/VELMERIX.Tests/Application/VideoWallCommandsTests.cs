using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts;
using Xunit;

namespace VELMERIX.Tests.Application
{
    /// <summary>
    /// A screen's view model (ScreenViewModel, which Mono can't load: it takes WPF drag events)
    /// subscribes to its screen and sends through it; the screen handler here stands in for it.
    /// </summary>
    public class VideoWallCommandsTests : IDisposable
    {
        /// <summary>
        /// Records each callback as one string. A whole layout becomes "layout", the comma-joined
        /// resource identifiers and the initiator; a single viewport becomes its index, its
        /// identifier and the initiator.
        /// </summary>
        private class ScreenHandler : IVideoWallCommandHandler
        {
            public readonly List<string> Heard = new List<string>();

            public void OnLayoutUpdated(Layout layout, bool sequenceRunning, string initiator)
            {
                // For example, resources 100 and 101 sent by admin give "layout 100,101 admin".
                Heard.Add("layout " + string.Join(",", layout.Sources.Select(x => x.ResourceIdentifier + Lock(x))) + " " + initiator);
            }

            public void OnLayoutViewPortUpdated(int index, ViewPortData viewPort, string initiator)
            {
                Heard.Add(index + " " + viewPort.ResourceIdentifier + Lock(viewPort) + " " + initiator);
            }

            /// <summary>
            /// Returns " locked" only when the viewport carries a ViewPortExtendedDataContract
            /// whose IsLocked is true; the null-conditional makes a missing contract yield an empty
            /// string.
            /// </summary>
            private static string Lock(ViewPortData viewPort) => viewPort.CustomDataStorage.Get<ViewPortExtendedDataContract>()?.IsLocked == true ? " locked" : "";
        }

        private readonly ResourcesService _service = new ResourcesService();
        private readonly Server _server;

        public VideoWallCommandsTests()
        {
            // The service is activated and handed to TestDomain before the connection is made from
            // it.
            _service.Activate();
            TestDomain.Use(_service);
            _server = TestDomain.ConnectToStandIn(_service, "admin");
        }

        public void Dispose()
        {
            _service.Deactivate();
        }

        /// <summary>Runs what the dispatcher holds: the commands the server handed back.</summary>
        private static void Dispatch()
        {
            // PushFrame runs the current thread's dispatcher queue until the Background-priority
            // action sets Continue to false. Work queued earlier at a higher priority runs first,
            // which is how the server's commands get delivered.
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => frame.Continue = false));
            Dispatcher.PushFrame(frame);
        }

        private static ScreenHandler Subscribe(Server server, string screen)
        {
            var handler = new ScreenHandler();
            // Single throws unless there is exactly one video wall and exactly one screen with
            // this title.
            server.VideoWalls.Single().Screens.Single(x => x.Title == screen).SubscribeVideoWallCommands(handler);
            return handler;
        }

        [Fact]
        public void AScreenSubscribedAfterConnectingGetsItsLayoutThenItsViewPorts()
        {
            VideoWall wall = Assert.Single(_server.VideoWalls);
            Assert.Equal(new[] { "Left", "Right" }, wall.Screens.Select(x => x.Title));

            ScreenHandler left = Subscribe(_server, "Left");
            ScreenHandler right = Subscribe(_server, "Right");
            // The subscriptions alone queue nothing visible; the handlers only hear the screen's
            // state once the dispatcher runs.
            Dispatch();

            // The layout with both resources comes first, then one update per viewport index; the
            // right screen's subscriber hears nothing here.
            Assert.Equal(new[] { "layout 100,101 admin", "0 100 admin", "1 101 admin" }, left.Heard);
            Assert.Empty(right.Heard);
        }

        [Fact]
        public void ASecondSubscriberOfAScreenTheConnectionHearsGetsItsStateToo()
        {
            Subscribe(_server, "Left");
            Dispatch();

            ScreenHandler second = Subscribe(_server, "Left");
            Dispatch();

            Assert.Equal(new[] { "layout 100,101 admin", "0 100 admin", "1 101 admin" }, second.Heard);
        }

        [Fact]
        public void ALayoutPutOnTheScreenLeftComesBackToEverySubscriberOfThatScreen()
        {
            ScreenHandler left = Subscribe(_server, "Left");
            ScreenHandler right = Subscribe(_server, "Right");
            // A second admin connection, with its own Server object, subscribes to the same Left
            // screen.
            ScreenHandler otherLeft = Subscribe(TestDomain.ConnectToStandIn(_service, "admin"), "Left");
            Dispatch();
            // Clears the state heard on subscribing, so only the popup's commands are compared.
            left.Heard.Clear();
            otherLeft.Heard.Clear();
            VideoWallScreen screen = _server.VideoWalls.Single().Screens.Single(x => x.Title == "Left");

            screen.PopupResourceAsync(_server.Layouts.Single(x => x.Title == "Building"));
            // Nothing arrives until Dispatch runs, so delivery goes through the dispatcher and not
            // through the popup call itself.
            Assert.Empty(left.Heard);
            Dispatch();

            // The "Building" layout holds the single resource 600, and both Left subscribers hear
            // it once.
            Assert.Equal(new[] { "layout 600 admin" }, left.Heard);
            Assert.Equal(new[] { "layout 600 admin" }, otherLeft.Heard);
            Assert.Empty(right.Heard);

            // The screen's state as the stand-in's settings give it, for the other tests.
            screen.PopupResourceAsync(_server.Layouts.Single(x => x.Title == "Layout 1"));
        }

        [Fact]
        public void ATileLockedOnTheScreenLeftReachesItsOtherSubscribersLocked()
        {
            Subscribe(_server, "Left");
            ScreenHandler otherLeft = Subscribe(TestDomain.ConnectToStandIn(_service, "admin"), "Left");
            Dispatch();
            otherLeft.Heard.Clear();
            VideoWallScreen screen = _server.VideoWalls.Single().Screens.Single(x => x.Title == "Left");

            // Passing true locks viewport 0 while putting resource 100 on it.
            screen.SetViewPortAsync(0, _server.FindResource(100), true);
            Dispatch();
            // A subscriber from a fresh connection, made after the lock, must receive the lock as
            // part of the state it is first sent.
            ScreenHandler later = Subscribe(TestDomain.ConnectToStandIn(_service, "admin"), "Left");
            Dispatch();

            Assert.Equal(new[] { "0 100 locked admin" }, otherLeft.Heard);
            // The first line heard is the layout, with resource 100 marked locked.
            Assert.Equal("layout 100 locked,101 admin", later.Heard[0]);

            // The screen's state as the stand-in's settings give it, for the other tests.
            screen.SetViewPortAsync(0, _server.FindResource(100), false);
        }
    }
}
