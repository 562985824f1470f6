/*
 * Tests what a connected server pushes to ResourcesService when the client connects. An alert
 * bookmark reaches the notification dispatcher, and a message command reaches MessageReceived and
 * UserConfirmationRequested. Subscription records the bookmark elements the dispatcher adds, and
 * AnyNotification lets every notification through. Connect makes the service the running domain
 * before activating it, then connects with password admin. Each test deactivates the service once
 * the server has answered.
 */
using System.Collections.Generic;
using System.Linq;
using ShowMessageCommand = Quanelin.DomainResources.ShowMessageCommand;
using ShowMessageCommandFlags = Quanelin.DomainResources.ShowMessageCommandFlags;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.Notifications;
using Xunit;

namespace VELMERIX.Tests.Application
{
    /// <summary>
    /// What the server stand-in sends a connecting client (the Events section of VMSServer.json)
    /// reaches the resources service through the server's connection.
    /// </summary>
    public class ServerEventsTests
    {
        /// <summary>
        /// The element the dispatcher tracks is the bookmark itself, taken from the
        /// UserBookmarkNotification. Every cast here expects only bookmark notifications.
        /// </summary>
        internal class Subscription : INotificationSubscription
        {
            public List<UserBookmark> Shown { get; } = new List<UserBookmark>();

            public object CreateElement(NotificationData data) => ((UserBookmarkNotification)data.Notification).Bookmark;

            public void Reset() => Shown.Clear();

            /// <summary>
            /// An update copies the incoming bookmark onto the element already in Shown, so the
            /// reference held there sees the change.
            /// </summary>
            public void UpdateElement(object element, NotificationData data, bool isFiltered) => ((UserBookmark)element).Update(((UserBookmarkNotification)data.Notification).Bookmark);

            public void AddElement(object element, object anchorElement) => Shown.Add((UserBookmark)element);

            public void RemoveElement(object element) => Shown.Remove((UserBookmark)element);

            public void EndUpdate()
            {
            }
        }

        internal class AnyNotification : INotificationFilter
        {
            public bool Filter(NotificationFilterContext context, NotificationData data) => true;
        }

        private static Server Connect(ResourcesService service)
        {
            // Use runs before Activate, so the service is the running domain from the moment it
            // starts.
            TestDomain.Use(service);
            service.Activate();
            return TestDomain.ConnectToStandIn(service, "admin");
        }

        [Fact]
        public void AStateAndACommentGivenToAnAlertBookmarkAreKeptByTheServerAndReachTheEventsTab()
        {
            var service = new ResourcesService();
            TestDomain.Use(service);
            var subscription = new Subscription();
            // Subscribing before connecting lets the bookmark sent on connection reach Shown.
            service.NotificationDispatcher.Subscribe(subscription, new AnyNotification(), 10);
            Server server = Connect(service);
            UserBookmark shown = Assert.Single(subscription.Shown);

            var flags = Quanelin.DomainResources.UserBookmark.UpdateFlags.State | Quanelin.DomainResources.UserBookmark.UpdateFlags.AddComment;
            // The update goes straight to the server through server.Domain. The returned bookmark
            // is the server's copy, with the comment attributed to user admin.
            var changed = server.Domain.UpdateUserBookmark(new Quanelin.DomainResources.UserBookmark { Id = 500, State = Quanelin.DomainResources.BookmarkState.Closed }, flags, "Gate checked");
            service.Deactivate();

            Assert.Equal(Quanelin.DomainResources.BookmarkState.Closed, changed.State);
            Assert.Equal(new[] { "Gate checked", "admin" }, new[] { changed.Comments.Last().Description, changed.Comments.Last().UserName });
            // The shown bookmark uses a different BookmarkState type from the domain call, so each
            // is compared against its own enum.
            Assert.Equal(global::CentralServer.BookmarkState.Closed, shown.State);
            Assert.Equal("Gate checked", shown.Comments.Last().Description);
        }

        [Fact]
        public void TheServersMessageComesWithItsFlagsAndItsRequestForAText()
        {
            var service = new ResourcesService();
            var messages = new List<ShowMessageCommand>();
            var requests = new List<UserConfirmationRequest>();
            service.MessageReceived += (sender, e) => messages.Add(e.Command);
            // The handlers go on before Connect so that nothing sent while connecting is missed.
            service.UserConfirmationRequested += (sender, e) => requests.Add(e.Request);

            Connect(service);
            service.Deactivate();

            ShowMessageCommand message = Assert.Single(messages);
            Assert.Equal("Confirm the gate is closed", message.Message);
            Assert.Equal(ShowMessageCommandFlags.AlertPane | ShowMessageCommandFlags.NotificationPane | ShowMessageCommandFlags.PlayAudio | ShowMessageCommandFlags.RequestText, message.Flags);
            Assert.Equal(1, message.AudioId);
            // The confirmation request carries the very command the message event delivered.
            Assert.Same(message, Assert.Single(requests).Command);
        }
    }
}
