using System;
using System.Collections.Generic;
using ManagedReports.Charts;

namespace ManagedReports.Counters
{
    /// <summary>
    /// The choices a counters report was generated with.
    /// </summary>
    public class ReportConfiguration
    {
        public ReportType ReportType { get; set; }

        public ValueMeaning ValueMeaning { get; set; }

        /// <summary>
        /// True shows one series with the values of all counters added up.
        /// </summary>
        public bool Sum { get; set; }

        public GroupingMode GroupingMode { get; set; }

        public MeasureUnit MeasureUnit { get; set; }

        public HashSet<DayOfWeek> Days { get; set; }

        /// <summary>
        /// The daily time window, from and till; null when the whole day counts.
        /// </summary>
        public Tuple<TimeSpan, TimeSpan> TimeInterval { get; set; }
    }
}
