/*
 * Hands out one shared TimeZone per system zone identifier, plus ready-made Local and UTC zones
 * built at type initialization.
 */
using System;
using System.Collections.Generic;
using NativeLists;

namespace Quanelin
{
    internal static class TimeZoneFactory
    {
        public static TimeZone LocalTimeZone;
        public static TimeZone UtcTimeZone;

        private static Object SyncRoot = new Object();
        private static Dictionary<String, TimeZone> TimeZones = new Dictionary<String, TimeZone>();

        static TimeZoneFactory()
        {
            LocalTimeZone = new TimeZone(TimeZoneInfo.Local);
            UtcTimeZone = new TimeZone(TimeZoneInfo.Utc);
        }

        /// <summary>
        /// The zone of a system time zone identifier (TimeZoneInfo.Id), made once per identifier.
        /// An unknown identifier throws TimeZoneNotFoundException.
        /// </summary>
        public static TimeZone GetTimeZone(String identifier)
        {
            // The lock makes look-up and Add one step; without it, two threads could both miss,
            // and the second Add would throw on the duplicate key.
            lock (SyncRoot)
            {
                TimeZone timeZone;
                // Keys use the default ordinal comparer, so "UTC" and "utc" are cached separately;
                // a null identifier throws ArgumentNullException here.
                if (!TimeZones.TryGetValue(identifier, out timeZone))
                {
                    timeZone = new TimeZone(TimeZoneInfo.FindSystemTimeZoneById(identifier));
                    TimeZones.Add(identifier, timeZone);
                }
                return timeZone;
            }
        }
    } // TimeZoneFactory
}
