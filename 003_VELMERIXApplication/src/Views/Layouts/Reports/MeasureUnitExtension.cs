/*
 * Maps a report measure unit to the chart grouping interval of the same name, one to one for Hour,
 * Day, Week, Month and Quarter, so that a request can be built from the chosen section item.
 */
using System.Collections.Generic;
using Quanelin;

using ManagedReports.Charts;

namespace VELMERIX.Application.Views.Layouts.Reports
{
    public static class MeasureUnitExtension
    {
        #region Private fields

        private static readonly Dictionary<MeasureUnit, ReportGroupingInterval> ReportGroupingIntervals = 
            new Dictionary<MeasureUnit, ReportGroupingInterval>
            {
                { MeasureUnit.Hour, ReportGroupingInterval.Hour },
                { MeasureUnit.Day, ReportGroupingInterval.Day },
                { MeasureUnit.Week, ReportGroupingInterval.Week },
                { MeasureUnit.Month, ReportGroupingInterval.Month },
                { MeasureUnit.Quarter, ReportGroupingInterval.Quarter }
            };
        #endregion

        #region Public methods

        public static ReportGroupingInterval GetReportGroupingInterval(this MeasureUnit measureUnit)
        {
            // Any unit outside those five makes the dictionary indexer throw KeyNotFoundException.
            return ReportGroupingIntervals[measureUnit];
        }
        #endregion
    }
}
