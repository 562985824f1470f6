/*
 * Checks the bookmark filter the live notifications tab applies. It runs UserBookmarkNotification
 * items through a real dispatcher and reads which titles a recording subscription receives. Show
 * looks the filter class up by its full name in the FilterData assembly and builds it with
 * Activator over a FilterData. Tests cover selection by severity and state, text words matched
 * against title and description, and source selection by server and channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CentralServer;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.Notifications;
using VELMERIX.Application.Views.Layouts.Notifications.Filters;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class NotificationFilterTests
    {
        private class Subscription : INotificationSubscription
        {
            public List<string> Shown { get; } = new List<string>();

            /// <summary>
            /// The bookmark title is the element, so titles must be unique within a test for Remove
            /// to hit the right entry.
            /// </summary>
            public object CreateElement(NotificationData data) => ((UserBookmarkNotification)data.Notification).Bookmark.Title;

            public void Reset() => Shown.Clear();

            public void UpdateElement(object element, NotificationData data, bool isFiltered)
            {
            }

            /// <summary>
            /// Ignores the anchor and appends; Show sorts the result, so arrival order doesn't
            /// affect the assertions.
            /// </summary>
            public void AddElement(object element, object anchorElement) => Shown.Add((string)element);

            public void RemoveElement(object element) => Shown.Remove((string)element);

            public void EndUpdate()
            {
            }
        }

        // The live notifications tab subscribes the dispatcher with a NotificationFilter over its FilterData.
        private static List<string> Show(FilterData filterData, params UserBookmark[] bookmarks)
        {
            var filterType = typeof(FilterData).Assembly.GetType("VELMERIX.Application.Views.Layouts.Notifications.Filters.NotificationFilter");
            // The FilterData is the sole constructor argument. Activator throws if the type has no
            // such constructor.
            var filter = (INotificationFilter)Activator.CreateInstance(filterType, filterData);
            TestDomain.Use();
            var dispatcher = new ResourcesService().NotificationDispatcher;
            var subscription = new Subscription();
            // A limit of 100 is far above any test's bookmark count, so the cap never drops a
            // bookmark here.
            dispatcher.Subscribe(subscription, filter, 100);

            dispatcher.Add(bookmarks.Select(bookmark =>
            {
                var notification = new UserBookmarkNotification(bookmark);
                // Each notification gets an identifier built from itself, with 1 as the first
                // argument in every case.
                return new NotificationData(new UserBookmarkNotificationIdentifier(1, notification), notification);
            }));

            return subscription.Shown.OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Defaults give a bookmark on channel 5 with Info severity, New state and an empty
        /// description. UpdateTime grows with id, so higher ids are newer.
        /// </summary>
        private static UserBookmark Bookmark(long id, string title, string description = "", int channel = 5,
            Severity severity = Severity.Info, BookmarkState state = BookmarkState.New)
        {
            return new UserBookmark(null)
            {
                Identifier = id, Title = title, Description = description, ChannelIdentifier = channel,
                Severity = severity, State = state, UpdateTime = new DateTime(2026, 1, 1).AddMinutes(id)
            };
        }

        /// <summary>
        /// Selects only Info and New, the defaults Bookmark gives, so a plain bookmark passes
        /// unless a test changes one of its fields.
        /// </summary>
        private static FilterData AllOf(string text = "")
        {
            var filterData = new FilterData { Text = text };
            filterData.Severities.Add(Severity.Info);
            filterData.States.Add(BookmarkState.New);
            return filterData;
        }

        [Fact]
        public void BookmarksPassOnlyWithASelectedSeverityAndState()
        {
            // Bookmark 2 fails on state and bookmark 3 on severity; only bookmark 1 has both
            // selected values.
            var shown = Show(AllOf(), Bookmark(1, "info new"), Bookmark(2, "closed", state: BookmarkState.Closed),
                Bookmark(3, "low", severity: Severity.Low));

            Assert.Equal(new[] { "info new" }, shown);
            // A FilterData with no severities selected lets nothing pass: an empty set excludes
            // everything rather than allowing all.
            Assert.Empty(Show(new FilterData(), Bookmark(4, "no severities selected")));
        }

        [Fact]
        public void EveryWordOfTheTextMustOccurInTheTitleOrDescriptionIgnoringCase()
        {
            // The text splits into 'gate' and 'truck', ignoring the outer spaces. 'Gate 3' has
            // gate in its title and truck in its description. 'Gate 4' lacks truck and 'Truck'
            // lacks gate. 'Truck at the gate' has both words in its title.
            var shown = Show(AllOf("  gate TRUCK "), Bookmark(1, "Gate 3", "a truck stopped"), Bookmark(2, "Gate 4", "a car"),
                Bookmark(3, "Truck at the gate"), Bookmark(4, "Truck"));

            Assert.Equal(new[] { "Gate 3", "Truck at the gate" }, shown);
        }

        [Fact]
        public void SourcesSelectAWholeServerOrItsListedChannels()
        {
            var wholeServer = AllOf();
            // An empty channel set under a server selects all of that server's channels. The
            // bookmarks built here set no server and match Guid.Empty.
            wholeServer.SourceFilterData.Resources[Guid.Empty] = new SortedSet<int>();
            var oneChannel = AllOf();
            oneChannel.SourceFilterData.Resources[Guid.Empty] = new SortedSet<int> { 5 };
            var otherServer = AllOf();
            // A new random server matches none of these bookmarks, so nothing passes.
            otherServer.SourceFilterData.Resources[Guid.NewGuid()] = new SortedSet<int>();

            Assert.Equal(new[] { "on 5", "on 6" }, Show(wholeServer, Bookmark(1, "on 5"), Bookmark(2, "on 6", channel: 6)));
            Assert.Equal(new[] { "on 5" }, Show(oneChannel, Bookmark(1, "on 5"), Bookmark(2, "on 6", channel: 6)));
            Assert.Empty(Show(otherServer, Bookmark(1, "on 5")));
        }
    }
}
