/*
 * Exercises the counter reports. CounterSeriesProvider takes counters grouped by server domain,
 * matches result items to counters by cookie, and raises CounterSeriesReceived once the report of
 * every group has completed. ReportViewModel turns such counters into chart series. The
 * constructor installs a context that runs posted callbacks inline, so events have already fired
 * when the next assert runs. Some tests call the handler callbacks by hand; others connect a
 * Domain and call Send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ManagedReports.Charts;
using ManagedReports.Counters;
using Quanelin;
using VMSManagedReports.Chart_Settings;
using Xunit;

namespace VELMERIX.Tests.VMSManagedReports
{
    public class CounterReportTests : IDisposable
    {
        /// <summary>
        /// Runs what the provider posts at once, as a UI thread would later.
        /// </summary>
        private class InlineContext : SynchronizationContext
        {
            /// <summary>
            /// Running the callback synchronously on the posting thread means that anything the
            /// provider posts has already run when its method returns, so each test can assert
            /// straight after.
            /// </summary>
            public override void Post(SendOrPostCallback callback, object state)
            {
                callback(state);
            }
        }

        /// <summary>
        /// This is read when the field initializer runs, before the constructor body swaps in the
        /// inline context, so Dispose can restore what the test thread had.
        /// </summary>
        private readonly SynchronizationContext _previousContext = SynchronizationContext.Current;

        public CounterReportTests()
        {
            // xUnit builds a new instance for each test, so every test body and every provider it
            // makes run with the inline context current.
            SynchronizationContext.SetSynchronizationContext(new InlineContext());
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(_previousContext);
        }

        private static readonly DateTime Nine = new DateTime(2024, 3, 4, 9, 0, 0);
        private static readonly DateTime Ten = Nine.AddHours(1);

        /// <summary>
        /// Arguments go to IntervalTime, EndValue, Interval and MaxValue in that order; the three
        /// numbers differ, so the chosen ValueMeaning shows in the chart values.
        /// </summary>
        private static VcaCounters.Value Value(DateTime time, int end, int interval, int max)
        {
            return new VcaCounters.Value { IntervalTime = time, EndValue = end, Interval = interval, MaxValue = max };
        }

        private static VcaCounters.Counter Counter(string name, params VcaCounters.Value[] values)
        {
            return new VcaCounters.Counter { Name = name, Values = values.ToList() };
        }

        /// <summary>
        /// The cookie picks the requested counter a result belongs to, numbered across all groups:
        /// 0 is the first counter, 1 the second, as the provider tests trace.
        /// </summary>
        private static VcaReportResult.Item Item(int cookie, DateTime time, int end)
        {
            return new VcaReportResult.Item { Cookie = cookie, IntervalTime = time, EndValue = end };
        }

        [Fact]
        public void ProviderHandsOnResultItemsAsOneSeriesPerRequestedCounter()
        {
            var entrance = new VcaCounters.Counter { ChannelId = 3, DeviceCounterId = 7, Name = "Entrance" };
            var exit = new VcaCounters.Counter { ChannelId = 3, DeviceCounterId = 8, Name = "Exit" };
            var provider = new CounterSeriesProvider(OfOneServer(entrance, exit), new VcaReportRequest());
            List<VcaCounters.Counter> received = null;
            provider.CounterSeriesReceived += (sender, e) => received = e.Counters;
            IManagedVcaReportHandler handler = provider;

            // Items arrive out of time order and one carries a cookie nothing was requested with.
            handler.OnReportResult(new VcaReportResult { Items = new List<VcaReportResult.Item> { Item(1, Ten, 5), Item(0, Ten, 12), Item(1, Nine, 4), Item(9, Nine, 99) } });
            // Completing the only group's report raises CounterSeriesReceived, and the inline
            // context runs it before this call returns.
            handler.OnReportCompleted(0);

            Assert.Equal(new[] { "Entrance", "Exit" }, received.Select(counter => counter.Name));
            // Cookie 0 gave Entrance the single 12. Cookie 1 gave Exit 5 at ten and 4 at nine,
            // which come back sorted as 4 then 5. Cookie 9 matches no counter, so 99 appears
            // nowhere.
            Assert.Equal(new[] { 12 }, received[0].Values.Select(value => value.EndValue));
            Assert.Equal(new[] { 4, 5 }, received[1].Values.Select(value => value.EndValue));
            // The counters passed in keep no values, so the received list holds other counter
            // objects that carry the same names.
            Assert.Empty(entrance.Values);
        }

        /// <summary>
        /// The counters of one server's domain (none here: the domain's native status handler needs 4-byte pointers).
        /// </summary>
        private static IEnumerable<IGrouping<Domain, VcaCounters.Counter>> OfOneServer(params VcaCounters.Counter[] counters)
        {
            // A null key puts all the given counters into one group in their given order, which
            // the provider handles as one server.
            return counters.GroupBy(counter => (Domain)null);
        }

        [Fact]
        public void ACounterReportOfAServerHoldsItsReadingsGroupedByTheAskedInterval()
        {
            // The server stand-in (VMSServer.json) reads its counter hourly on 1 and 2 December 2026.
            var domain = new Domain();
            // Connect logs in to a server on the local machine; the single VCA counter and its
            // hourly readings come from that server, not from this test.
            domain.Connect("localhost", "admin", "admin", false, null, false, Guid.Empty, null, null);
            VcaCounters.Counter counter = Assert.Single(domain.GetVcaCounters());
            var request = new VcaReportRequest { From = new DateTime(2026, 12, 1), To = new DateTime(2026, 12, 2), Interval = ReportGroupingInterval.Day };
            // Adding every DayOfWeek means the week-day filter keeps both days of the range.
            request.WeekDays.UnionWith((DayOfWeek[])Enum.GetValues(typeof(DayOfWeek)));
            var provider = new CounterSeriesProvider(new[] { counter }.GroupBy(x => domain), request);
            List<VcaCounters.Counter> received = null;
            provider.CounterSeriesReceived += (sender, e) => received = e.Counters;

            // The asserts below depend on CounterSeriesReceived having fired by the time Send and
            // Dispose return.
            provider.Send();
            provider.Dispose();
            domain.Dispose();

            Assert.Equal("People in", Assert.Single(received).Name);
            // Day grouping gives one value per day, stamped at that day's midnight, with Interval
            // and EndValue as read back from the server.
            Assert.Equal(new[] { new DateTime(2026, 12, 1), new DateTime(2026, 12, 2) }, received[0].Values.Select(value => value.IntervalTime));
            Assert.Equal(new[] { 20, 22 }, received[0].Values.Select(value => value.Interval));
            Assert.Equal(new[] { 20, 47 }, received[0].Values.Select(value => value.EndValue));
        }

        /// <summary>
        /// A one-day report of 2 December (as the reports tab asks it: From and To that date) of the
        /// stand-in's counter over the given week days from 9 till 11 o'clock, by the hour.
        /// </summary>
        private static List<VcaCounters.Value> ReportOfTheSecond(params DayOfWeek[] days)
        {
            var domain = new Domain();
            domain.Connect("localhost", "admin", "admin", false, null, false, Guid.Empty, null, null);
            // From and To on the same date still cover that whole day; FromTime and ToTime keep
            // the readings at nine and ten and drop the one at eight.
            var request = new VcaReportRequest { From = new DateTime(2026, 12, 2), To = new DateTime(2026, 12, 2), Interval = ReportGroupingInterval.Hour,
                WeekDays = new HashSet<DayOfWeek>(days), FromTime = TimeSpan.FromHours(9), ToTime = TimeSpan.FromHours(11) };
            var provider = new CounterSeriesProvider(domain.GetVcaCounters().GroupBy(x => domain), request);
            List<VcaCounters.Counter> received = null;
            provider.CounterSeriesReceived += (sender, e) => received = e.Counters;

            provider.Send();
            provider.Dispose();
            domain.Dispose();
            return Assert.Single(received).Values;
        }

        [Fact]
        public void AOneDayReportHoldsTheReadingsOfItsDayOnTheChosenWeekDaysWithinTheChosenHours()
        {
            // The stand-in reads at 8, 9 and 10 o'clock on Tuesday 1 and Wednesday 2 December.
            List<VcaCounters.Value> values = ReportOfTheSecond(DayOfWeek.Monday, DayOfWeek.Wednesday);

            // Wednesday is chosen, so the requested day's readings at nine and ten remain; the
            // earlier day lies outside From and To.
            Assert.Equal(new[] { new DateTime(2026, 12, 2, 9, 0, 0), new DateTime(2026, 12, 2, 10, 0, 0) }, values.Select(value => value.IntervalTime));
            Assert.Equal(new[] { 41, 47 }, values.Select(value => value.EndValue));
            // With only Tuesday chosen, the requested Wednesday is filtered out, leaving one
            // counter with an empty value list.
            Assert.Empty(ReportOfTheSecond(DayOfWeek.Tuesday));
        }

        [Fact]
        public void CountersOfTwoServersAreHandedOnOnceBothReportsHaveCompleted()
        {
            // Concatenating two null-keyed groups gives two servers, and each needs its own
            // OnReportCompleted.
            var provider = new CounterSeriesProvider(OfOneServer(Counter("Entrance")).Concat(OfOneServer(Counter("Lobby"))), new VcaReportRequest());
            List<VcaCounters.Counter> received = null;
            provider.CounterSeriesReceived += (sender, e) => received = e.Counters;
            IManagedVcaReportHandler handler = provider;

            // Cookie 1 is Lobby, the second counter overall, even though its result arrives before
            // the first report completes.
            handler.OnReportResult(new VcaReportResult { Items = new List<VcaReportResult.Item> { Item(1, Nine, 6) } });
            handler.OnReportCompleted(0);
            // One of the two reports is still open, so nothing has been raised yet.
            Assert.Null(received);

            handler.OnReportResult(new VcaReportResult { Items = new List<VcaReportResult.Item> { Item(0, Nine, 3) } });
            handler.OnReportCompleted(0);
            Assert.Equal(new[] { "Entrance", "Lobby" }, received.Select(counter => counter.Name));
            // Entrance got 3 from cookie 0 and Lobby got 6 from cookie 1; they are listed in group
            // order, not arrival order.
            Assert.Equal(new[] { 3, 6 }, received.Select(counter => counter.Values.Single().EndValue));
        }

        [Fact]
        public void DisposedProviderRaisesNothing()
        {
            var provider = new CounterSeriesProvider(OfOneServer(Counter("Entrance")), new VcaReportRequest());
            bool raised = false;
            provider.CounterSeriesReceived += (sender, e) => raised = true;
            provider.ProgressChanged += (sender, e) => raised = true;

            // After Dispose, a later progress or completion callback must raise neither event.
            provider.Dispose();
            ((IManagedVcaReportHandler)provider).OnReportProgress(0.5);
            ((IManagedVcaReportHandler)provider).OnReportCompleted(0);

            Assert.False(raised);
        }

        [Fact]
        public void ReportShowsTheChosenValueOfEachCounter()
        {
            var counters = new List<VcaCounters.Counter>
            {
                Counter("Entrance", Value(Nine, 10, 3, 6), Value(Ten, 14, 4, 8)),
                Counter("Exit", Value(Nine, 20, 1, 2))
            };
            // Relative selects each value's Interval, and an Hour unit gives hour section
            // dividers.
            var configuration = new ReportConfiguration { ValueMeaning = ValueMeaning.Relative, MeasureUnit = MeasureUnit.Hour };

            var report = new ReportViewModel(counters, configuration, Nine, Ten);

            Assert.Equal(new[] { "Entrance", "Exit" }, report.ChartDataSource.Series.Select(series => series.SeriesName));
            Assert.Equal(new object[] { Nine, Ten }, report.ChartDataSource.Series[0].Items.Select(item => item.ArgumentMember));
            // 3 and 4 are the Interval fields of Entrance's two readings, turned into doubles.
            Assert.Equal(new object[] { 3.0, 4.0 }, report.ChartDataSource.Series[0].Items.Select(item => item.ValueMember));
            Assert.Equal(VisualizationSectionDividers.Hours, report.VisualizationSectionDividers);
        }

        [Fact]
        public void SumReportAddsCountersUpPerIntervalInTimeOrder()
        {
            // Entrance's readings are listed with ten before nine, yet the summed series comes out
            // in time order.
            var counters = new List<VcaCounters.Counter>
            {
                Counter("Entrance", Value(Ten, 14, 4, 8), Value(Nine, 10, 3, 6)),
                Counter("Exit", Value(Nine, 20, 1, 2))
            };
            var configuration = new ReportConfiguration { ValueMeaning = ValueMeaning.Maximum, Sum = true, MeasureUnit = MeasureUnit.Quarter };

            var report = new ReportViewModel(counters, configuration, Nine, Ten);

            SeriesDataSource sum = Assert.Single(report.ChartDataSource.Series);
            Assert.Equal("Entrance + Exit", sum.SeriesName);
            Assert.Equal(new object[] { Nine, Ten }, sum.Items.Select(item => item.ArgumentMember));
            // Maximum picks MaxValue. At nine, Entrance's 6 plus Exit's 2 make 8; at ten,
            // Entrance's 8 stands alone because Exit has no reading then.
            Assert.Equal(new object[] { 8.0, 8.0 }, sum.Items.Select(item => item.ValueMember));
            // A Quarter unit maps to Months dividers.
            Assert.Equal(VisualizationSectionDividers.Months, report.VisualizationSectionDividers);
        }

        [Theory]
        [InlineData(0, 0, 24)]
        [InlineData(8, 16, 8)]
        [InlineData(22, 6, 8)]
        public void DayLengthRunsOverMidnightWhenTheWindowEndsBeforeItStarts(int fromHour, int tillHour, int hours)
        {
            // Equal bounds mean a full 24-hour day. When the end comes before the start, as in 22
            // to 6, the length runs past midnight: 2 hours plus 6 make 8.
            Assert.Equal(TimeSpan.FromHours(hours), IntervalHelper.GetDayLength(TimeSpan.FromHours(fromHour), TimeSpan.FromHours(tillHour)));
        }
    }
}
