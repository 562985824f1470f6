/*
 * Tests TimeZones lookups and conversions using Tokyo, which is nine hours ahead of UTC with no
 * daylight saving, so 12:30 UTC is 21:30 local on the test date. ToLocal and FromLocal must invert
 * each other, and ToDateTimeString must follow the thread's culture.
 */
using System;
using System.Globalization;
using System.Threading;
using Quanelin;
using VELMERIX.Common.Extensions;
using Xunit;

namespace VELMERIX.Tests.CentralServer
{
    public class TimeZonesTests
    {
        // The system's identifiers: Windows names there, IANA names under Mono on Linux.
        private static readonly bool OnWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
        private static readonly string Tokyo = OnWindows ? "Tokyo Standard Time" : "Asia/Tokyo";

        [Fact]
        public void AZoneShiftsAUtcTimeByItsOffsetAndBack()
        {
            var zone = TimeZones.GetTimeZone(Tokyo);
            var utc = new DateTime(2026, 6, 15, 12, 30, 0, DateTimeKind.Utc);

            Assert.Equal(new DateTime(2026, 6, 15, 21, 30, 0), zone.ToLocal(utc));
            // FromLocal takes the unspecified local 21:30 back to the original UTC value.
            Assert.Equal(utc, zone.FromLocal(new DateTime(2026, 6, 15, 21, 30, 0)));
        }

        [Fact]
        public void AnUnknownIdentifierGivesNoZone()
        {
            // An unknown identifier throws TimeZoneNotFoundException instead of returning null.
            Assert.Throws<TimeZoneNotFoundException>(() => TimeZones.GetTimeZone("Nowhere Standard Time"));
        }

        [Fact]
        public void AnExportedTimeIsTheZonesTimeInTheUsersCulture()
        {
            // Culture is per thread; the previous culture is restored in finally so later tests on
            // this thread keep their formatting.
            var previous = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var utc = new DateTime(2026, 6, 15, 12, 30, 0, DateTimeKind.Utc);

                // de-DE writes the date as day.month.year with 24-hour time.
                Assert.Equal("15.06.2026 21:30:00", TimeZones.GetTimeZone(Tokyo).ToLocal(utc).ToDateTimeString());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }
    }
}
