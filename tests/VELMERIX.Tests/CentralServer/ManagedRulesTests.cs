/*
 * Tests that GetDisplayName falls back to an enum value's own name, or to its number for an
 * undefined value such as 42.
 */
using Quanelin.Localization;
using Xunit;

namespace VELMERIX.Tests.CentralServer
{
    public class ManagedRulesTests
    {
        [Fact]
        public void AnEnumValueWithoutDisplayAttributeShowsItsOwnNameOrNumber()
        {
            Assert.Equal("Passive", Quanelin.ChannelStatus.Passive.GetDisplayName());
            Assert.Equal("42", EnumExtensions.GetDisplayName((Quanelin.ChannelStatus)42));
        }
    }
}
