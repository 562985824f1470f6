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
        private static readonly string Berlin = OnWindows ? "W. Europe Standard Time" : "Europe/Berlin";

        [Fact]
        public void AZoneShiftsAUtcTimeByItsOffsetAndBack()
        {
            var zone = TimeZones.GetTimeZone(Tokyo);
            var utc = new DateTime(2026, 6, 15, 12, 30, 0, DateTimeKind.Utc);

            Assert.Equal(new DateTime(2026, 6, 15, 21, 30, 0), zone.ToLocal(utc));
            Assert.Equal(utc, zone.FromLocal(new DateTime(2026, 6, 15, 21, 30, 0)));
        }

        [Theory]
        [InlineData(1, 13)]
        [InlineData(7, 14)]
        public void AZoneWithDaylightSavingTakesTheOffsetOfTheDate(int month, int localHour)
        {
            var zone = TimeZones.GetTimeZone(Berlin);

            Assert.Equal(new DateTime(2026, month, 15, localHour, 0, 0), zone.ToLocal(new DateTime(2026, month, 15, 12, 0, 0)));
        }

        [Fact]
        public void AnUnknownIdentifierGivesNoZone()
        {
            Assert.Throws<TimeZoneNotFoundException>(() => TimeZones.GetTimeZone("Nowhere Standard Time"));
        }

        [Theory]
        [InlineData("de-DE", "15.06.2026 21:30:00")]
        [InlineData("en-US", "6/15/2026 9:30:00 PM")]
        public void AnExportedTimeIsTheZonesTimeInTheUsersCulture(string culture, string expected)
        {
            var previous = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            try
            {
                var utc = new DateTime(2026, 6, 15, 12, 30, 0, DateTimeKind.Utc);

                Assert.Equal(expected, TimeZones.GetTimeZone(Tokyo).ToLocal(utc).ToDateTimeString());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }
    }
}
