using VELMERIX.Application.Views.Layouts.TimeSeriesDatabases;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class CommaSeparatedStringHelperTests
    {
        [Fact]
        public void SplitGivesBackTheJoinedHighlightTerms()
        {
            var terms = new[] { ",00", "x,y" };

            Assert.Equal(terms, CommaSeparatedStringHelper.Split(CommaSeparatedStringHelper.Join(terms)));
        }
    }
}
