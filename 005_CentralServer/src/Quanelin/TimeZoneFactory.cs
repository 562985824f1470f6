using System;
using System.Collections.Generic;
using NativeLists;

namespace Quanelin
{
    /// <summary>
    /// Holds the shared zones and a cache keyed by identifier.
    /// </summary>
    internal static class TimeZoneFactory
    {
        public static TimeZone LocalTimeZone;
        public static TimeZone UtcTimeZone;

        /// <summary>
        /// SyncRoot guards TimeZones, since Dictionary is not thread-safe.
        /// </summary>
        private static Object SyncRoot = new Object();
        private static Dictionary<String, TimeZone> TimeZones = new Dictionary<String, TimeZone>();
    } // TimeZoneFactory
}
