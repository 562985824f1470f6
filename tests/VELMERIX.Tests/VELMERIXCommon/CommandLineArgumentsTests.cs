/*
 * Tests that CommandLineArguments.HasKey finds a switch given with either a slash or a dash prefix
 * and in any letter case, and rejects a switch that was not passed.
 */
using VELMERIX.Common;
using Xunit;

namespace VELMERIX.Tests.VELMERIXCommon
{
    public class CommandLineArgumentsTests
    {
        [Fact]
        public void StartupSwitchesAreFoundWhateverTheirPrefixAndCase()
        {
            var args = new CommandLineArguments(new[] { "/ResetUserConfig", "-softwarerendermode" });

            Assert.True(args.HasKey("resetuserconfig"));
            Assert.True(args.HasKey("softwarerendermode"));
            Assert.False(args.HasKey("channel"));
        }
    }
}
