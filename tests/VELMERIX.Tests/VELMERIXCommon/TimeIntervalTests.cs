/*
 * Checks that TimeInterval.Intersects counts intervals that only touch at one instant as
 * intersecting, and gives the same answer whichever interval it is called on.
 */
using System;
using VELMERIX.Common;
using Xunit;

namespace VELMERIX.Tests.VELMERIXCommon
{
    public class TimeIntervalTests
    {
        static readonly DateTime Noon = new DateTime(2024, 5, 1, 12, 0, 0);

        /// <summary>
        /// The interval runs from noon to ten past; offsets are minutes from noon, so ending at 0
        /// or starting at 10 touches it, while ending at -5 or starting at 11 misses it.
        /// </summary>
        [Theory]
        [InlineData(-10, -5, false)]
        [InlineData(-10, 0, true)]
        [InlineData(10, 15, true)]
        [InlineData(11, 15, false)]
        public void IntersectsWhenTheIntervalsShareAnInstant(int firstMinutes, int lastMinutes, bool expected)
        {
            var interval = new TimeInterval(Noon, TimeSpan.FromMinutes(10));
            var other = new TimeInterval(Noon.AddMinutes(firstMinutes), Noon.AddMinutes(lastMinutes));

            Assert.Equal(expected, interval.Intersects(other));
            Assert.Equal(expected, other.Intersects(interval));
        }
    }
}
