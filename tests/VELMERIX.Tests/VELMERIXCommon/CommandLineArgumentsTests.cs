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

        [Fact]
        public void ValuesBelongToTheKeyBeforeThem()
        {
            var args = new CommandLineArguments(new[] { "archive.lxm", "-channel", "1", "2", "-server=host:60554", "-softwarerendermode" });

            Assert.Equal(new[] { "", "channel", "server", "softwarerendermode" }, args.GetKeys());
            Assert.Equal(new[] { "archive.lxm" }, args.GetValues(""));
            Assert.Equal(new[] { "1", "2" }, args.GetValues("channel"));
            Assert.Equal(new[] { "host:60554" }, args.GetValues("server"));
            Assert.Empty(args.GetValues("softwarerendermode"));
            Assert.Empty(args.GetValues("missing"));
        }
    }
}
