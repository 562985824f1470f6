using System;
using CentralServer;
using VELMERIX.Application.Services.Resources;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class UserBookmarkTests
    {
        // A server's bookmark reader hands on what the server sends as the server's own bookmarks.
        [Fact]
        public void TakesTheServersBookmarkUnderItsOwnNames()
        {
            var sent = new Quanelin.DomainResources.UserBookmark
            {
                ChannelId = 7,
                Title = "Door",
                Description = "left open",
                TimeFrom = new DateTime(2026, 12, 1, 10, 0, 0),
                TimeTo = new DateTime(2026, 12, 1, 10, 5, 0),
                Updated = new DateTime(2026, 12, 2),
                Severity = Severity.Alarm,
                State = Quanelin.DomainResources.BookmarkState.InProgress,
            };
            var bookmark = new UserBookmark(null);

            bookmark.Update((object)sent);

            Assert.Equal(7, bookmark.ChannelIdentifier);
            Assert.Equal("Door", bookmark.Title);
            Assert.Equal("left open", bookmark.Description);
            Assert.Equal(sent.TimeFrom, bookmark.SinceTime);
            Assert.Equal(sent.TimeTo, bookmark.TillTime);
            Assert.Equal(sent.Updated, bookmark.UpdateTime);
            Assert.Equal(Severity.Alarm, bookmark.Severity);
            Assert.Equal(BookmarkState.InProgress, bookmark.State);
        }
    }
}
