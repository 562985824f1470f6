using VELMERIX.Application.Services.Resources;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class ExternalServiceEventDataTests
    {
        [Fact]
        public void EventLinesAreKeyedUpperCaseSplitAtTheFirstColonAndTheLastRepeatWins()
        {
            var data = new ExternalServiceEventDataDictionary("plate:AB 123\r\nTIME:12:30\nno colon here\nPlate:CD 456\n");

            Assert.Equal(new[] { "PLATE", "TIME" }, data.Keys);
            Assert.Equal("CD 456", data.TryGetValue("PLATE"));
            Assert.Equal("12:30", data.TryGetValue("TIME"));
            Assert.Equal("Plate", data.TryGet("PLATE").Key);
        }

        [Fact]
        public void TitleLinesNameAnEarlierFieldAndAreNeverStoredThemselves()
        {
            var data = new ExternalServiceEventDataDictionary(
                "__ktitle__SPEED:Speed\nSPEED:50\n__KTITLE__speed:Speed, km/h\n__VTITLE__SPEED:fifty\n__VTITLE__NOSUCH:x\n__ID:42");

            var speed = data.TryGet("SPEED");
            Assert.Equal("Speed, km/h", speed.KeyTitle);
            Assert.Equal("fifty", speed.ValueTitle);
            Assert.Equal("50", speed.Value);
            Assert.Equal(new[] { "SPEED", "__ID" }, data.Keys);

            Assert.Equal("42", data.TryGetValueAndRemove("__ID"));
            Assert.Null(data.TryGetValueAndRemove("__ID"));
        }
    }
}
