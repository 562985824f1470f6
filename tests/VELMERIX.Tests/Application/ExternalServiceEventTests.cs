/*
 * Checks that ParseEventData splits an event's text into lines of key and value, files them under
 * upper-cased keys, and lets the last of a repeated key win.
 */
using Quanelin.DomainResources;
using VELMERIX.Application.Services.Resources.Extensions;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class ExternalServiceEventTests
    {
        [Fact]
        public void TheEventDataIsParsedIntoUpperCasedKeysTheLastOfARepeatedKeyKept()
        {
            // The text mixes \r\n and \n breaks with an empty line, and the TIME value holds a
            // colon of its own, which stays in the value "12:30".
            var e = new ExternalServiceEvent { EventData = "speed:50\r\nTIME:12:30\n\nSpeed:60" };

            var data = e.ParseEventData();

            Assert.Equal(new[] { "SPEED", "TIME" }, data.Keys);
            Assert.Equal(new[] { "Speed", "60" }, new[] { data["SPEED"].Key, data["SPEED"].Value });
            Assert.Equal("12:30", data.TryGetValue("TIME"));
        }
    }
}
