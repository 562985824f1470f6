/*
 * Builds the chart model of a counters report once, in the constructor. The constructor stores its
 * inputs, turns the counters into series by the configured value meaning, either one summed series
 * or one series per counter, and maps the measure unit to a section divider. No property can be
 * changed afterwards, so a report with other settings needs a new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagedReports.Counters;
using Quanelin;
using VMSManagedReports.Chart_Settings;

namespace ManagedReports.Charts
{
    /// <summary>
    /// A generated counters report: the counters with their values, the configuration and the range
    /// it was asked for, and the chart series built from them.
    /// </summary>
    public class ReportViewModel
    {
        /// <summary>
        /// Neither counters nor configuration may be null, because both are read while the series
        /// are built.
        /// </summary>
        public ReportViewModel(List<VcaCounters.Counter> counters, ReportConfiguration configuration, DateTime from, DateTime till)
        {
            Counters = counters;
            Configuration = configuration;
            From = from;
            Till = till;
            ChartDataSource = CreateChartDataSource(counters, configuration);
            // An unknown measure unit throws ArgumentOutOfRangeException here, after the series
            // have already been built.
            VisualizationSectionDividers = GetSectionDividers(configuration.MeasureUnit);
        }

        public List<VcaCounters.Counter> Counters { get; private set; }

        public ReportConfiguration Configuration { get; private set; }

        public DateTime From { get; private set; }

        public DateTime Till { get; private set; }

        public ChartsDataSource ChartDataSource { get; private set; }

        public VisualizationSectionDividers VisualizationSectionDividers { get; private set; }

        /// <summary>
        /// One series per counter, its items the interval times with the chosen value. With Sum the
        /// counters are added up into one series, named after all of them, per interval time.
        /// </summary>
        private static ChartsDataSource CreateChartDataSource(List<VcaCounters.Counter> counters, ReportConfiguration configuration)
        {
            ChartsDataSource source = new ChartsDataSource();
            // The Sum path returns early, so a summed report never holds per-counter series.
            if (configuration.Sum)
            {
                SeriesDataSource sum = new SeriesDataSource
                {
                    SeriesName = string.Join(" + ", counters.Select(counter => counter.Name))
                };
                // The values of all counters are pooled and grouped by interval time, ascending. A
                // time that only one counter has gets just that counter's value. For example, A at
                // 10:00 = 3 with B at 10:00 = 4 and 11:00 = 2 gives 10:00 → 7 and 11:00 → 2.
                IEnumerable<IGrouping<DateTime, VcaCounters.Value>> intervals = counters
                    .SelectMany(counter => counter.Values)
                    .GroupBy(value => value.IntervalTime)
                    .OrderBy(group => group.Key);
                foreach (IGrouping<DateTime, VcaCounters.Value> interval in intervals)
                {
                    sum.Items.Add(new ChartItem
                    {
                        ArgumentMember = interval.Key,
                        ValueMember = interval.Sum(value => GetValue(value, configuration.ValueMeaning))
                    });
                }
                source.Series.Add(sum);
                return source;
            }

            // Items are not sorted here; they keep the order of each counter's Values list.
            foreach (VcaCounters.Counter counter in counters)
            {
                SeriesDataSource series = new SeriesDataSource { SeriesName = counter.Name };
                foreach (VcaCounters.Value value in counter.Values)
                {
                    series.Items.Add(new ChartItem
                    {
                        ArgumentMember = value.IntervalTime,
                        ValueMember = GetValue(value, configuration.ValueMeaning)
                    });
                }
                source.Series.Add(series);
            }
            return source;
        }

        /// <summary>
        /// Picks one field of the interval for the chosen meaning. Relative uses Interval, the
        /// change within it. An undefined meaning throws.
        /// </summary>
        private static double GetValue(VcaCounters.Value value, ValueMeaning meaning)
        {
            switch (meaning)
            {
                case ValueMeaning.Absolute:
                    return value.EndValue;
                case ValueMeaning.Relative:
                    return value.Interval;
                case ValueMeaning.Minimum:
                    return value.MinValue;
                case ValueMeaning.Maximum:
                    return value.MaxValue;
                case ValueMeaning.Average:
                    return value.AverageValue;
                default:
                    throw new ArgumentOutOfRangeException("meaning", meaning, null);
            }
        }

        /// <summary>
        /// A quarter is shown in months.
        /// </summary>
        private static VisualizationSectionDividers GetSectionDividers(MeasureUnit measureUnit)
        {
            switch (measureUnit)
            {
                case MeasureUnit.Hour:
                    return VisualizationSectionDividers.Hours;
                case MeasureUnit.Day:
                    return VisualizationSectionDividers.Days;
                case MeasureUnit.Week:
                    return VisualizationSectionDividers.Weeks;
                case MeasureUnit.Month:
                case MeasureUnit.Quarter:
                    return VisualizationSectionDividers.Months;
                default:
                    // Any measure unit not listed above throws rather than falling back to a
                    // default divider.
                    throw new ArgumentOutOfRangeException("measureUnit", measureUnit, null);
            }
        }
    }
}
