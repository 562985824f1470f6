/*
 * Tests NormalizeDisplaysCoordinates, which shifts displays so that none has a negative
 * coordinate. The displays are 1920 by 1080, built by Display.
 */
using System.Drawing;
using System.Linq;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Common;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class WindowServiceExtensionsTests
    {
        private static MonitorInfo Display(string identifier, int x, int y)
        {
            var area = new Rectangle(x, y, 1920, 1080);
            // The same rectangle is passed for both areas, and the second-to-last argument is true
            // only for the display at the origin.
            return new MonitorInfo(identifier, identifier, area, area, x == 0 && y == 0, true);
        }

        [Fact]
        public void DisplaysLeftOfOrAboveThePrimaryShiftSoNoneStartsBelowZero()
        {
            var displays = new BindingCollection<MonitorInfo> { Display("1", 0, 0), Display("2", -1920, -200) };

            var normalized = displays.NormalizeDisplaysCoordinates();

            // Display 2 at (-1920, -200) sets the shift: every display moves by (+1920, +200).
            // Display 1 goes to (1920, 200) and display 2 to (0, 0).
            Assert.Equal(new[] { new Point(1920, 200), new Point(0, 0) }, normalized.Select(d => d.PhysicalArea.Location));
        }

        [Fact]
        public void DisplaysAlreadyAtOrRightOfZeroStayWhereTheyAre()
        {
            var displays = new BindingCollection<MonitorInfo> { Display("1", 0, 0), Display("2", 1920, 0) };

            var normalized = displays.NormalizeDisplaysCoordinates();

            // With no negative coordinate, the shift is zero and both locations stay as they were.
            Assert.Equal(new[] { new Point(0, 0), new Point(1920, 0) }, normalized.Select(d => d.PhysicalArea.Location));
        }
    }
}
