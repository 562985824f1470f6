/*
 * Drives the notification dispatcher of a ResourcesService with stub notifications and a recording
 * subscription. The Subscription stub keeps element texts in display order by inserting each one
 * before its anchor. It also logs UpdateElement and EndUpdate calls, so tests can read both the
 * final list and the update path. The tests show filtering, a per-subscription count limit, time
 * ordering, replay of earlier notifications to a late subscriber, and in-place updates when an
 * identifier repeats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.Notifications;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class NotificationDispatcherTests
    {
        private class Notification : INotification
        {
            public Notification(string text, int minute)
            {
                Text = text;
                UpdateTime = new DateTime(2026, 1, 1, 12, minute, 0);
            }

            public string Text { get; }

            public DateTime UpdateTime { get; }
        }

        /// <summary>
        /// Every instance passes the same base arguments, 1 and Guid.Empty, so Name alone tells
        /// instances apart for equality and hashing. A repeated name makes the dispatcher treat a
        /// notification as a change to an existing one.
        /// </summary>
        private class Identifier : NotificationIdentifier
        {
            public Identifier(string name) : base(1, Guid.Empty)
            {
                Name = name;
            }

            public string Name { get; }

            public override bool Equals(object obj) => base.Equals(obj) && ((Identifier)obj).Name == Name;

            public override int GetHashCode() => Name.GetHashCode();
        }

        private class TextFilter : INotificationFilter
        {
            /// <summary>
            /// Hides every notification whose text starts with 'hidden'. The cast expects the
            /// Notification type declared in this file.
            /// </summary>
            public bool Filter(NotificationFilterContext context, NotificationData data) => !((Notification)data.Notification).Text.StartsWith("hidden");
        }

        private class Subscription : INotificationSubscription
        {
            public List<string> Shown { get; } = new List<string>();

            public List<string> Log { get; } = new List<string>();

            public object CreateElement(NotificationData data) => ((Notification)data.Notification).Text;

            public void Reset() => Shown.Clear();

            public void UpdateElement(object element, NotificationData data, bool isFiltered) => Log.Add("update " + element + " to " + ((Notification)data.Notification).Text);

            /// <summary>
            /// A null anchor appends; otherwise the element goes in just before its anchor.
            /// </summary>
            public void AddElement(object element, object anchorElement)
            {
                int index = anchorElement == null ? Shown.Count : Shown.IndexOf((string)anchorElement);
                Shown.Insert(index, (string)element);
            }

            public void RemoveElement(object element) => Shown.Remove((string)element);

            public void EndUpdate() => Log.Add("end");
        }

        /// <summary>
        /// minute sets UpdateTime within one fixed hour, so it alone decides the time order.
        /// </summary>
        private static NotificationData Data(string name, string text, int minute) =>
            new NotificationData(new Identifier(name), new Notification(text, minute));

        [Fact]
        public void SubscriptionShowsItsLatestFilteredNotificationsInTimeOrder()
        {
            TestDomain.Use();
            var dispatcher = new ResourcesService().NotificationDispatcher;
            var subscription = new Subscription();
            // The last argument caps this subscription at two shown elements.
            dispatcher.Subscribe(subscription, new TextFilter(), 2);

            // The order given is first, third, second, hidden. The filter drops hidden, leaving
            // minutes 1, 2 and 3. The limit of two keeps the latest, minutes 2 and 3, shown oldest
            // first.
            dispatcher.Add(new[] { Data("a", "first", 1), Data("c", "third", 3), Data("b", "second", 2), Data("d", "hidden", 4) });

            Assert.Equal(new[] { "second", "third" }, subscription.Shown);
        }

        [Fact]
        public void LaterSubscriptionGetsWhatCameBeforeAndAChangeUpdatesTheShownElement()
        {
            TestDomain.Use();
            var dispatcher = new ResourcesService().NotificationDispatcher;
            dispatcher.Add(new[] { Data("a", "first", 1) });
            var subscription = new Subscription();

            dispatcher.Subscribe(subscription, new TextFilter(), 10);
            // Notifications added before Subscribe are replayed in posted work, so RunPosted has
            // to run before 'first' appears.
            TestDomain.RunPosted();
            // The same name 'a' means the same identifier, so the existing element gets
            // UpdateElement instead of a second entry. The shown text stays the one the element
            // was created with.
            dispatcher.Add(new[] { Data("a", "first, seen", 1) });

            Assert.Equal(new[] { "first" }, subscription.Shown);
            Assert.Contains("update first to first, seen", subscription.Log);
        }
    }
}
