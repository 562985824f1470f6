/*
 * Reshapes the VCA counters received for an archive track into series for the chosen chart type.
 * Each response is copied into event args. Its counters are filtered to the selected weekdays and
 * time-of-day window, their times are rounded to the measure unit, and they are aggregated per
 * chart type unless pure values were requested. ConstructItems then wraps them as resource
 * counters. Bar and pie charts count entries, line charts keep the last value per slot, and tables
 * pass counters through untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quanelin.Vca;
using VMSManagedReports.Chart_Settings;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Views.Layouts.Reports
{
    public class ReportVcaProvider : Services.Resources.VcaProvider
    {
        private readonly VcaProviderRequest _request;
        private readonly VisualizationSectionDividers _measureUnit;
        private readonly ChartType _chartType;
        private readonly DaysOfWeek _selectedDaysOfWeek;
        private readonly AggregationMode _aggregationMode;
        private readonly bool _returnPureValues;
        private readonly TimeSpan _fromTime;
        private readonly TimeSpan _tillTime;
        
        public ReportVcaProvider(Services.Resources.ArchiveTrack track, VcaProviderRequest request, VisualizationSectionDividers measureUnit, ChartType chartType, TimeSpan fromTime, TimeSpan tillTime, DaysOfWeek selectedDaysOfWeek, AggregationMode aggregationMode, bool returnPureValues)
            : base(track, request)
        {
            _request = request;
            _measureUnit = measureUnit;
            _chartType = chartType;
            _fromTime = fromTime;
            _tillTime = tillTime;
            _selectedDaysOfWeek = selectedDaysOfWeek;
            _aggregationMode = aggregationMode;
            _returnPureValues = returnPureValues;
        }

        protected override Services.Resources.VcaProviderResponseReceivedEventArgs HandleResponseRecieved(VcaProviderResponse response)
        {
            Services.Resources.VcaProviderResponseReceivedEventArgs e = new Services.Resources.VcaProviderResponseReceivedEventArgs()
            {
                IsCompleted = response.IsCompleted,
                Result = response.Result
            };
            List<VcaCounter> vcaCounters = response.Counters;
            // Pure values skip chart shaping: counters are only filtered and rounded, and each
            // entry keeps its own value.
            if (!_returnPureValues)
            {
                switch (_chartType)
                {
                    // Table counters pass through with neither the weekday and time filter nor
                    // rounding applied.
                    case ChartType.Table:
                        break;
                    case ChartType.Bars:
                        vcaCounters = ConstructCountersForBarChart(vcaCounters);
                        break;
                    case ChartType.Pie:
                        vcaCounters = ConstructCountersForPieChart(vcaCounters);
                        break;
                    case ChartType.Lines:
                        vcaCounters = ConstructCountersForLineChart(vcaCounters);
                        break;
                    default:
                        // Any chart type outside these four fails the whole response.
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                var dividedList = new List<VcaCounter>();
                foreach (VcaCounter vcaCounter in vcaCounters)
                {
                    if (IsDateTimeInRange(vcaCounter.Time))
                    {
                        // The rounded time is written back onto the received counter objects
                        // themselves.
                        vcaCounter.Time = ReportsLayoutViewModel.Round(vcaCounter.Time, _measureUnit);
                        dividedList.Add(vcaCounter);
                    }
                }
                ConstructItems(dividedList, e.Items, data => new Services.Resources.VcaCounter(data));
                return e;
            }
            ConstructItems(vcaCounters, e.Items, data => new Services.Resources.VcaCounter(data));
            return e;
        }

        private List<VcaCounter> ConstructCountersForBarChart(List<VcaCounter> counters)
        {

            // Bars count how many entries share a name and a rounded slot, and ignore the entries'
            // own values. For example, three A entries at 10:05, 10:20 and 10:50 that round to
            // 10:00 give one point, A at 10:00, with value 3.
            var pointsByMark = new Dictionary<string, Dictionary<DateTime, int>>();
            var dividedList = new List<VcaCounter>();
            foreach (VcaCounter vcaCounter in counters)
            {
                if (IsDateTimeInRange(vcaCounter.Time))
                {
                    vcaCounter.Time = ReportsLayoutViewModel.Round(vcaCounter.Time, _measureUnit);
                    dividedList.Add(vcaCounter);
                }
            }
            foreach (VcaCounter counter in dividedList)
            {
                if (!pointsByMark.ContainsKey(counter.Name))
                {
                    pointsByMark.Add(counter.Name, new Dictionary<DateTime, int>());
                }
                Dictionary<DateTime, int> points = pointsByMark.GetOrCreate(counter.Name);
                // The count is taken over the whole filtered list for every entry, so repeated
                // entries overwrite the same point with the same count.
                points[counter.Time] = dividedList.Count(x => x.Name == counter.Name && x.Time == counter.Time);
            }
            // The list passed in, which is the response's own list, is emptied and refilled with
            // one counter per name and slot.
            counters.Clear();
            foreach (var lastCounter in pointsByMark)
            {
                counters.AddRange(lastCounter.Value.Select(x => new VcaCounter() { Name = lastCounter.Key, Time = x.Key, Value = x.Value }));
            }
            return counters;
        }

        private List<VcaCounter> ConstructCountersForPieChart(List<VcaCounter> counters)
        {
            // Only the filter is applied here. Rounding happens inside the grouping and is not
            // written back onto the counters.
            List<VcaCounter> dividedList = counters.Where(c => IsDateTimeInRange(c.Time)).ToList();
            if (_aggregationMode == AggregationMode.SumCounters)
            {
                counters.Clear();
                // Sum mode makes one slice per rounded time slot, named by that time's default
                // string form and holding the number of entries in the slot across all names.
                counters.AddRange(new List<VcaCounter>(
                    dividedList.GroupBy(x => ReportsLayoutViewModel.Round(x.Time, _measureUnit))
                               .Select(y => new VcaCounter() { Time = y.Key, Value = y.Count(), Name = y.Key.ToString() })));
            }
            else
            {
                counters.Clear();
                // Separate mode makes one slice per counter name, holding its entry count, with
                // Time left at its default. For example, three A entries and two B entries give
                // slices of 3 and 2.
                counters.AddRange(new List<VcaCounter>(
                    dividedList.GroupBy(x => x.Name)
                               .Select(y => new VcaCounter() { Name = y.Key, Value = y.Count() })));
            }
            return counters;
        }

        private List<VcaCounter> ConstructCountersForLineChart(List<VcaCounter> counters)
        {
            // Lines keep values rather than counts: for each name and rounded slot, the value of
            // the last entry in list order wins. If A has 4 at 10:05 and 7 at 10:40, and both
            // round to 10:00, the point at 10:00 is 7.
            var pointsByMark = new Dictionary<string, Dictionary<DateTime, int>>();
            // ToList makes a new list, so the Clear below empties this filtered copy and leaves
            // the response's list untouched.
            counters = counters.Where(c => IsDateTimeInRange(c.Time)).ToList();
            foreach (string counter in counters.Select(x => x.Name).Distinct())
            {
                if (!pointsByMark.ContainsKey(counter))
                {
                    pointsByMark.Add(counter, new Dictionary<DateTime, int>());
                }
            }

            foreach (VcaCounter counter in counters)
            {
                Dictionary<DateTime, int> points = pointsByMark.GetOrCreate(counter.Name);
                points[ReportsLayoutViewModel.Round(counter.Time, _measureUnit)] = counter.Value;
            }
            counters.Clear();
            foreach (var lastCounter in pointsByMark)
            {
                counters.AddRange(lastCounter.Value.Select(x => new VcaCounter() { Name = lastCounter.Key, Time = x.Key, Value = x.Value }));
            }
            return counters;
        }

        /// <summary>
        /// An empty weekday selection excludes everything. The weekday and the window are both
        /// judged in local time.
        /// </summary>
        private bool IsDateTimeInRange(DateTime dt)
        {
            if (_selectedDaysOfWeek == DaysOfWeek.None)
            {
                return false;
            }
            if (!_selectedDaysOfWeek.HasFlag(ConvertToDaysOfWeek(dt.ToLocalTime().DayOfWeek)))
            {
                return false;
            }
            // Both bounds are inclusive, so with a window of 08:00 to 18:00 a counter at 18:00:00
            // passes and one at 18:00:01 does not. A from time later than the till time admits
            // nothing.
            bool bResult = _fromTime <= dt.ToLocalTime().TimeOfDay && dt.ToLocalTime().TimeOfDay <= _tillTime;
            return bResult;
        }

        private DaysOfWeek ConvertToDaysOfWeek(DayOfWeek day)
        {
            // Maps the system weekday onto the flag enum so it can be tested with HasFlag. The
            // default case is reached only by values outside the seven defined days.
            switch (day)
            {
                case DayOfWeek.Sunday:
                    return DaysOfWeek.Sunday;
                case DayOfWeek.Monday:
                    return DaysOfWeek.Monday;
                case DayOfWeek.Tuesday:
                    return DaysOfWeek.Tuesday;
                case DayOfWeek.Wednesday:
                    return DaysOfWeek.Wednesday;
                case DayOfWeek.Thursday:
                    return DaysOfWeek.Thursday;
                case DayOfWeek.Friday:
                    return DaysOfWeek.Friday;
                case DayOfWeek.Saturday:
                    return DaysOfWeek.Saturday;
                default:
                    throw new ArgumentOutOfRangeException("day", day, null);
            }
        }

    }
}
