/*
 * Converts report settings between a native config record and managed objects. ReportConfigBase
 * reads the shared fields in its internal constructor and writes them back in FillBase. Along the
 * way it turns a weekday bit mask into a set of DayOfWeek, time filters stored as fractions of a
 * day into TimeSpan, and int flags into bool. ExternalServiceReportConfig extends the native read
 * with a list of services, each holding id-title target pairs copied from nested native arrays.
 * The parameterless constructors give empty objects, whose FillBase output has no weekdays and no
 * time filter.
 */
using System;
using System.Collections.Generic;

namespace CentralServer
{
    public class ReportConfigBase
    {
        private ReportGroupingIntervals gi;
        private DayOfWeek firstDayOfWeek;
        private TimeSpan fromTime;
        private TimeSpan toTime;

        /// <summary>
        /// Created empty by both constructors; FillBase builds the native weekday mask from it.
        /// </summary>
        private HashSet<DayOfWeek> wdays;


        private ReportChartTypes chartType;
        private ReportValueTypes valueType;
        private ReportPieGroupTypes pieGroupType;

        private bool sumCounters;

        private ReportOutputFileType fileType;

        private bool showLabels;

        public ReportGroupingIntervals GroupingInterval { get { return gi; } set { gi = value; } }
        public DayOfWeek FirstDayOfWeek { get { return firstDayOfWeek; } set { firstDayOfWeek = value; } }
        public TimeSpan FilterFromTime { get { return fromTime; } set { fromTime = value; } }
        public TimeSpan FilterToTime { get { return toTime; } set { toTime = value; } }

        public HashSet<DayOfWeek> FilterWeekDays { get { return wdays; } set { wdays = value; } }

        public ReportChartTypes ChartType { get { return chartType; } set { chartType = value; } }
        public ReportValueTypes ValueType { get { return valueType; } set { valueType = value; } }
        public ReportPieGroupTypes PieGroupType { get { return pieGroupType; } set { pieGroupType = value; } }

        public bool SumCounters { get { return sumCounters; } set { sumCounters = value; } }

        public ReportOutputFileType FileType { get { return fileType; } set { fileType = value; } }

        public bool ShowLabels { get { return showLabels; } set { showLabels = value; } }


        /// <summary>
        /// Reads the native record field by field and keeps no pointer to it.
        /// </summary>
        internal unsafe ReportConfigBase(CReportConfigDataBase* Data)
        {
            wdays = new HashSet<DayOfWeek>();
            gi = (ReportGroupingIntervals)Data->gi;

            // Bit i of the mask maps to DayOfWeek value i, where Sunday is 0. For example, a mask
            // of 62 (bits 1 to 5) yields Monday through Friday. Bits above 6 are ignored.
            for (byte i = 0; i < 7; i++)
            {
                if (((1 << i) & Data->weekdays) != 0)
                {
                    wdays.Add((DayOfWeek)i);
                }
            }

            // Both times negative marks an unset filter, which becomes two zero TimeSpans.
            // Otherwise the values are fractions of a day: fromTime 0.25 gives 6 hours and toTime
            // 0.75 gives 18 hours. A negative toTime on its own also becomes zero.
            if (Data->fromTime < 0 && Data->toTime < 0)
            {
                fromTime = TimeSpan.Zero;
                toTime = TimeSpan.Zero;
            }
            else
            {
                fromTime = TimeSpan.FromDays(Data->fromTime);
                if (Data->toTime < 0)
                {
                    toTime = TimeSpan.Zero;
                }
                else
                {
                    toTime = TimeSpan.FromDays(Data->toTime);
                }
            }

            chartType = (ReportChartTypes)Data->chartType;

            valueType = (ReportValueTypes)Data->valueType;
            pieGroupType = (ReportPieGroupTypes)Data->pieGroupType;

            // Any nonzero value counts as true, and the same holds for showLabels below.
            sumCounters = (Data->sumCounters == 0) ? false : true;

            fileType = (ReportOutputFileType)Data->fileType;

            showLabels = (Data->showLabels == 0) ? false : true;
        }

        public ReportConfigBase()
        {
            wdays = new HashSet<DayOfWeek>();
        }

        /// <summary>
        /// Writes the managed settings back into a caller-owned native record. For the fields it
        /// touches, it is the inverse of the internal constructor.
        /// </summary>
        internal unsafe void FillBase(CReportConfigDataBase* Data)
        {
            // The mask is cleared first so that bits from earlier contents do not survive. For
            // example, Monday and Friday give 2 | 32 = 34.
            Data->weekdays = 0;
            foreach (DayOfWeek wday in wdays)
            {
                Data->weekdays = Data->weekdays | (1 << ((int)wday));
            }

            Data->gi = (int)gi;

            // Zero for both means no filter and is written as -1 for both, which the constructor
            // reads back as zero. If only toTime is zero, it is written as 1.0, a full day, so a
            // filter from 8:00 with no end becomes 0.3333 to 1.0.
            if (fromTime == TimeSpan.Zero && toTime == TimeSpan.Zero)
            {
                Data->fromTime = -1.0;
                Data->toTime = -1.0;
            }
            else
            {
                Data->fromTime = fromTime.TotalDays;
                Data->toTime = (toTime == TimeSpan.Zero) ? 1.0 : toTime.TotalDays;
            }


            Data->chartType = (int)chartType;
            Data->valueType = (int)valueType;
            Data->pieGroupType = (int)pieGroupType;
            // Booleans are stored as 1 or 0.
            Data->sumCounters = (sumCounters) ? 1 : 0;
            Data->fileType = (int)fileType;
            Data->showLabels = (showLabels) ? 1 : 0;
        }
    }

    public class ExternalServiceReportConfig : ReportConfigBase
    {
        /// <summary>
        /// Targets of one external service: the service id and name plus its id-title pairs.
        /// </summary>
        public class ExternalServiceTargets
        {
            private int serviceId;
            private string name;
            private List<IdTitlePair> targets;

            public int ServiceId { get { return serviceId; } set { serviceId = value; } }
            public string Name { get { return name; } set { name = value; } }

            public List<IdTitlePair> Targets { get { return targets; } set { targets = value; } }

            /// <summary>
            /// Starts with an empty target list, so items can be added right away.
            /// </summary>
            public ExternalServiceTargets()
            {
                targets = new List<IdTitlePair>();
            }
        }

        private List<ExternalServiceTargets> serviceTargets;
        private string additionalDataFormular;

        public List<ExternalServiceTargets> ServiceTargets { get { return serviceTargets; } set { serviceTargets = value; } }

        public string AdditionalData { get { return additionalDataFormular; } set { additionalDataFormular = value; } }

        /// <summary>
        /// After the base constructor reads the shared fields, walks the record's externalServices
        /// array of count items. For each item it also walks that item's own targets array, copying
        /// ids and titles into new managed objects. No pointers into the native arrays are kept.
        /// </summary>
        internal unsafe ExternalServiceReportConfig(CExternalServiceReportConfigData* Data) : base((CReportConfigDataBase*)Data)
        {
            serviceTargets = new List<ExternalServiceTargets>();

            for (uint i = 0, count = (uint)Data->externalServices.count; i < count; i++)
            {
                // Pointer arithmetic on the typed item pointer steps over i whole CItem records.
                CExternalServiceReportConfigData.CItem* serviceAlarmOut = (CExternalServiceReportConfigData.CItem*)Data->externalServices.ptr + i;
                ExternalServiceTargets target = new ExternalServiceTargets();

                target.ServiceId = serviceAlarmOut->serviceId;
                target.Name = new string(serviceAlarmOut->name);

                for (uint j = 0, count2 = (uint)serviceAlarmOut->targets.count; j < count2; j++)
                {
                    CIdentifierTitlePairData* item = (CIdentifierTitlePairData*)serviceAlarmOut->targets.ptr + j;
                    target.Targets.Add(new IdTitlePair(item->id, item->title));
                }
                serviceTargets.Add(target);
            }

            // Copies the native text into the AdditionalData string.
            additionalDataFormular = new string(Data->additionalDataFormular);
        }

        /// <summary>
        /// Starts with no services.
        /// </summary>
        public ExternalServiceReportConfig()
        {
            serviceTargets = new List<ExternalServiceTargets>();
        }
    }
}
