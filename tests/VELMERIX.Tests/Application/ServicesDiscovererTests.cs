/*
 * Tests ServiceData.FromMessage on hand-built mDNS answers. Answer builds a response whose PTR
 * record points the VMS service type at the Main office instance, then adds the given records.
 * FromMessage reads the instance's SRV record for the port and target host, then collects that
 * host's address records.
 */
using System.Net;
using Makaretu.Dns;
using MdnsDiscovery;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class ServicesDiscovererTests
    {
        private static readonly DomainName Instance = new DomainName("Main office." + ServicesDiscoverer.VmsServiceType + ".local");

        private static Message Answer(params ResourceRecord[] additional)
        {
            var message = new Message { QR = true };
            message.Answers.Add(new PTRRecord { Name = ServicesDiscoverer.VmsServiceType + ".local", DomainName = Instance });
            message.AdditionalRecords.AddRange(additional);
            return message;
        }

        [Fact]
        public void FoundServerGivesNameTypePortAndAddressesOfItsHost()
        {
            // The other.local address belongs to a different host and must not appear.
            var message = Answer(
                new SRVRecord { Name = Instance, Target = "vms1.local", Port = 60554 },
                new AAAARecord { Name = "vms1.local", Address = IPAddress.Parse("fe80::1") },
                new ARecord { Name = "vms1.local", Address = IPAddress.Loopback },
                new ARecord { Name = "other.local", Address = IPAddress.Parse("127.0.0.2") });

            ServiceData data = ServiceData.FromMessage(Instance, message);

            Assert.Equal("Main office", data.Name);
            Assert.Equal(ServicesDiscoverer.VmsServiceType, data.Type);
            Assert.Equal(60554, data.Port);
            // The addresses come back as text, with IPv4 before IPv6.
            Assert.Equal(new[] { "127.0.0.1", "fe80::1" }, data.Addresses);
        }

        [Fact]
        public void AnswerWithoutServiceRecordOfTheInstanceFindsNothing()
        {
            // The only SRV record names a different instance, so there is nothing to read and
            // FromMessage returns null.
            var message = Answer(new SRVRecord { Name = "Other." + ServicesDiscoverer.VmsServiceType + ".local", Target = "vms2.local", Port = 1 });

            Assert.Null(ServiceData.FromMessage(Instance, message));
        }
    }
}
