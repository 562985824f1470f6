/*
 * Checks that ProductInformation.Replace swaps each known $(Name) token for its localized text,
 * and leaves unknown tokens, token-free text and null as they are.
 */
using VELMERIX.Shared.Helpers;
using Xunit;

namespace VELMERIX.Tests.VELMERIXShared
{
    public class ProductInformationTests
    {
        [Fact]
        public void ReplaceSubstitutesTokensFromTheLocalizationTable()
        {
            Assert.Equal("VMS Monitor User Guide.pdf", ProductInformation.Replace("$(ProductNameMonitor) User Guide.pdf"));
            // Two tokens in one string are both replaced, and the text between them is kept.
            Assert.Equal("Ralsavel VMS / VMS Monitor", ProductInformation.Replace("$(ProductName) / $(ApplicationName)"));
            Assert.Equal("$(Unknown) stays", ProductInformation.Replace("$(Unknown) stays"));
        }

        [Fact]
        public void StringsWithoutTokenComeBackUnchanged()
        {
            Assert.Equal("Plain text (no token)", ProductInformation.Replace("Plain text (no token)"));
            // Null comes back as null rather than throwing.
            Assert.Null(ProductInformation.Replace(null));
        }
    }
}
