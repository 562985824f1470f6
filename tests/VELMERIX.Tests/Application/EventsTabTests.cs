/*
 * Exercises the alarms list that the events tab builds for the server TestDomain.ConnectToStandIn
 * connects. Each test makes the tab's subscription through Subscribe, which mirrors the reset, add
 * and remove events into a plain list, then connects and checks which bookmarks arrive. Further
 * tests cover the severity tab title, a group filter, the search box, severity and state updates,
 * a bookmark reader search and the CSV export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BookmarkState = CentralServer.BookmarkState;
using Severity = CentralServer.Severity;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.Notifications;
using VELMERIX.Application.Views.Generic.Export.EventEntries;
using VELMERIX.Application.Views.Layouts.Notifications;
using VELMERIX.Application.Views.Layouts.Notifications.Filters;
using Quanelin.Localization;
using Xunit;

namespace VELMERIX.Tests.Application
{
    /// <summary>
    /// The events tab's alarms tab over a server of the stand-in, joined as LiveNotificationsTabViewModel
    /// joins it (its view model needs WPF types, which don't load here).
    /// </summary>
    public class EventsTabTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own service, activated
        /// and installed in TestDomain by the constructor and deactivated by Dispose.
        /// </summary>
        private readonly ResourcesService _service = new ResourcesService();

        public EventsTabTests()
        {
            _service.Activate();
            TestDomain.Use(_service);
        }

        public void Dispose()
        {
            _service.Deactivate();
        }

        // The tab's subscription: the dispatcher through a NotificationFilter over the tab's filter.
        private List<NotificationViewModel> Subscribe(FilterData filterData)
        {
            // The filter class is fetched by its full name from FilterData's assembly and built by
            // reflection with the filter data as its constructor argument. If the name no longer
            // matches, GetType returns null and CreateInstance throws.
            var filterType = typeof(FilterData).Assembly.GetType("VELMERIX.Application.Views.Layouts.Notifications.Filters.NotificationFilter");
            var filter = (INotificationFilter)Activator.CreateInstance(filterType, filterData);
            var shown = new List<NotificationViewModel>();
            var subscription = new UserBookmarkNotificationSubscription(_service.NotificationDispatcher, filter, new ArchiveSampleProvider());
            // A reset empties the list before the adds that follow, so the list always mirrors the
            // subscription's current set. ElementRemoved hands over the removed view model itself.
            subscription.ElementsReset += (sender, e) => shown.Clear();
            subscription.ElementAdded += (sender, e) => shown.Add(e.ViewModel);
            subscription.ElementRemoved += (sender, e) => shown.Remove(e);
            return shown;
        }

        [Fact]
        public void TheStandInsAlarmIsShownInTheAlarmsTabByItsDefaultFilter()
        {
            // The alarms tab's filter as NotificationsTabsViewModel.SetPersistentData restores it.
            var filterData = new FilterData();
            // Round-tripping the default filter through its persistent data checks that the
            // restored copy still lets the alarm through.
            filterData.SetPersistentData(DefaultFilterDataFactory.Create().GetPersistentData());
            List<NotificationViewModel> shown = Subscribe(filterData);

            // The subscription exists before the connection, so the alarm arrives as an add while
            // connecting.
            Server server = TestDomain.ConnectToStandIn(_service, "admin");

            UserBookmark bookmark = Assert.Single(shown).Bookmark;
            // The four fields are compared as one array so that a failure shows them all:
            // identifier 500, channel 100, the title and Critical.
            Assert.Equal(new object[] { 500L, 100, "Motion at the gate", Severity.Critical }, new object[] { bookmark.Identifier, bookmark.ChannelIdentifier, bookmark.Title, bookmark.Severity });
            Assert.Same(server, bookmark.Server);
            Assert.True(bookmark.CanUpdate);
            // Deactivating the service drops the server, and the subscription's events must empty
            // the list.
            _service.Deactivate();
            Assert.Empty(shown);
        }

        [Fact]
        public void ATabMadeAfterTheAlarmCameShowsIt()
        {
            // Here the connection comes first, so the subscription has to pick up an alarm that is
            // already there. RunPosted is called before the check so that work posted in the
            // meantime has run.
            TestDomain.ConnectToStandIn(_service, "admin");
            List<NotificationViewModel> shown = Subscribe(DefaultFilterDataFactory.Create());

            TestDomain.RunPosted();

            Assert.Equal(500L, Assert.Single(shown).Bookmark.Identifier);
        }

        [Fact]
        public void ATabOfTheAlarmsSeverityHasTheSeverityNameInItsTitle()
        {
            List<NotificationViewModel> shown = Subscribe(DefaultFilterDataFactory.Create());
            TestDomain.ConnectToStandIn(_service, "admin");

            // The title LiveNotificationsTabViewModel's AddTabWithSeverityCommand gives the new tab.
            string title = string.Format(VELMERIX.Application.Properties.Resources.STR_LiveNotificationsTab_TabWithSeverity, Assert.Single(shown).Bookmark.Severity.GetDisplayName());

            Assert.EndsWith(": Critical", title);
        }

        [Fact]
        public void ATabOfAGroupShowsTheAlarmOfAChannelInTheGroup()
        {
            FilterData filterData = DefaultFilterDataFactory.Create();
            // Adds one resource entry, keyed by a fixed GUID and holding 300, to the source
            // filter. The alarm on channel 100 must still pass it.
            filterData.SourceFilterData.Resources[new Guid("7c1e5a52-0f6b-4c55-9a44-3f0c2d5e8a11")] = new SortedSet<int> { 300 };
            List<NotificationViewModel> shown = Subscribe(filterData);

            TestDomain.ConnectToStandIn(_service, "admin");

            Assert.Equal(100, Assert.Single(shown).Bookmark.ChannelIdentifier);
        }

        [Fact]
        public void TheSearchBoxKeepsTheAlarmsWhoseTextItFinds()
        {
            List<NotificationViewModel> shown = Subscribe(DefaultFilterDataFactory.Create());
            TestDomain.ConnectToStandIn(_service, "admin");
            // The search filter matches its Text against the alarm: "gate" occurs in "Motion at
            // the gate" and "door" does not.
            var search = new NotificationViewModelCollectionViewFilter();

            search.Text = "gate";
            Assert.True(search.Accepts(Assert.Single(shown)));
            search.Text = "door";
            Assert.False(search.Accepts(shown[0]));
        }

        [Fact]
        public void AStateAndASeverityPickedInTheDetailsReachTheStandInAndComeBack()
        {
            List<NotificationViewModel> shown = Subscribe(DefaultFilterDataFactory.Create());
            TestDomain.ConnectToStandIn(_service, "admin");
            UserBookmark bookmark = Assert.Single(shown).Bookmark;
            // The finally block sends Critical and New back, so the alarm keeps the severity and
            // state the other tests expect even if an assertion fails.
            try
            {
                // The details view gives each value it offers to ChangeSeverityCommand or ChangeStateCommand.
                bookmark.SendUpdateSeverityRequest(DefaultFilterDataFactory.Severities.Last());
                bookmark.SendUpdateStateRequest(DefaultFilterDataFactory.States.Last());

                // The last offered severity and state are Failure and Won, and both must be on the
                // bookmark once the requests return.
                Assert.Equal(new object[] { Severity.Failure, BookmarkState.Won }, new object[] { bookmark.Severity, bookmark.State });
            }
            finally
            {
                bookmark.SendUpdateSeverityRequest(Severity.Critical);
                bookmark.SendUpdateStateRequest(BookmarkState.New);
            }
        }

        [Fact]
        public void ARefreshFindsTheBookmarkOnTheStandIn()
        {
            Server server = TestDomain.ConnectToStandIn(_service, "admin");
            var found = new List<UserBookmark>();
            var reader = server.CreateBookmarkReader((Quanelin.BookmarkReaderOperationType)3);
            // Each progress event's bookmarks are appended, so the results of both searches pile
            // up in one list.
            reader.SearchProgress += (sender, e) => found.AddRange(e.Bookmarks);

            reader.Search(new Quanelin.SearchUserBookmarkRequest { BookmarkId = 500 });
            // The second search limits bookmark 500 to channel 101 while the alarm is on channel
            // 100, so found must end with exactly one bookmark.
            reader.Search(new Quanelin.SearchUserBookmarkRequest { BookmarkId = 500, Channels = new List<int> { 101 } });
            TestDomain.RunPosted();

            Assert.Equal("Motion at the gate", Assert.Single(found).Title);
        }

        [Fact]
        public void TheTabsExportOfTwoAlarmsHoldsAHeaderAndTwoRows()
        {
            // Two bookmarks built without a server. The comma in the second title tests CSV
            // quoting.
            var bookmarks = new[] { "Door open", "Gate, north" }.Select(title => new UserBookmark(null) { Title = title, Severity = Severity.Error, State = BookmarkState.New });
            // ToCsv is a private static method, reached by reflection and invoked with a null
            // target.
            var toCsv = typeof(ExportEventEntriesViewModel).GetMethod("ToCsv", BindingFlags.NonPublic | BindingFlags.Static);

            var csv = (string)toCsv.Invoke(null, new object[] { new BookmarksToEventEntriesExportDataConverter().Convert(bookmarks) });

            // Splitting on the platform newline and dropping empty entries keeps a trailing
            // newline from counting as a line: one header plus two rows gives 3.
            string[] lines = csv.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(3, lines.Length);
            Assert.StartsWith(VELMERIX.Application.Properties.Resources.STR_SearchBookmarksViewModel_BookmarkTime + ",", lines[0]);
            Assert.Contains(",Door open,", lines[1]);
            // The comma inside "Gate, north" makes that field quoted, while "Door open" stays bare
            // between commas.
            Assert.Contains(",\"Gate, north\",", lines[2]);
        }
    }
}
