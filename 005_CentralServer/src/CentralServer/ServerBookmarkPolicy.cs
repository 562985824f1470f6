/*
 * Holds bookmark retention settings and one color for each severity as plain managed fields, with
 * no range checks on assignment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// Server bookmark policy
    /// </summary>
    public unsafe partial class ServerBookmarkPolicy
    {
        private Int32 _maxRecordsToHold;
        private Int32 _maxDaysToHold;
        private Dictionary<Severity, Color> _severityColors;
        private Int32 _limitMaxRecordsToHold;

        /// <summary>
        /// Max Bookmarks to hold
        /// </summary>
        public Int32 MaxRecordsToHold
        {
            get => _maxRecordsToHold;
            set { _maxRecordsToHold = value; }
        }
        public Int32 MaxDaysToHold
        {
            get => _maxDaysToHold;
            set { _maxDaysToHold = value; }
        }

        /// <summary>
        /// Reads the instance field, unlike LimitMinRecordsToHold, which is a fixed 10,000 shared
        /// by all instances. The setters above do not compare MaxRecordsToHold against either
        /// limit.
        /// </summary>
        public Int32 LimitMaxRecordsToHold => _limitMaxRecordsToHold;

        public static Int32 LimitMinRecordsToHold => 10000;

        public Dictionary<Severity, Color> SeverityColors
        {
            get => _severityColors;
            set { _severityColors = value; }
        }
    }
}
