/*
 * Tests Quanelin serialization. A DataContractsStorage survives a Serializer round trip, external
 * service criteria read from JSON fill in a missing title, GuidJsonConverter handles an empty
 * string, and ClientWebPageConfiguration round-trips with a default for LockDomain.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Quanelin.Serialization;
using Quanelin.Serialization.ClientWebPages;
using Quanelin.Serialization.ExternalServices;
using Quanelin.Serialization.Layouts;
using Xunit;

namespace VELMERIX.Tests.QuanelinSerialization
{
    public class SerializationTests
    {
        [Fact]
        public void StorageKeepsContractThroughXmlRoundTrip()
        {
            var storage = new DataContractsStorage();
            storage.Add(new LayoutDataContract { Title = "Entrance", RowCount = 2, ColumnCount = 3 });

            var copy = Serializer.Deserialize<DataContractsStorage>(Serializer.Serialize(storage));
            // Get<T>() with no identifier finds the contract by its type in the deserialized copy.
            var layout = copy.Get<LayoutDataContract>();

            Assert.Equal("Entrance", layout.Title);
            Assert.Equal(3, layout.ColumnCount);
            // An identifier that matches no stored contract gives null.
            Assert.Null(copy.Get<LayoutDataContract>(Guid.NewGuid()));
        }

        [Fact]
        public void CriteriaWithoutTitleFallsBackToName()
        {
            var criterias = ExternalServiceCriteria.DeserializeCriterias(
                "[{\"name\":\"plate\",\"type\":0},{\"name\":\"color\",\"title\":\"Colour\",\"class\":\"D94F3B85-B23D-4413-8CDA-7583682C32F2\"}]");

            // The first criterion has no title, so its name is used instead.
            Assert.Equal("plate", criterias[0].Title);
            Assert.Equal("Colour", criterias[1].Title);
            // The second criterion's class string is read into the value compared with
            // ExternalServiceCriteriaObjectIdentifiers.ValueList.
            Assert.Equal(ExternalServiceCriteriaObjectIdentifiers.ValueList, criterias[1].Class);
        }

        class GuidHolder
        {
            [JsonConverter(typeof(GuidJsonConverter))]
            public Guid Id { get; set; }
        }

        [Fact]
        public void GuidConverterWritesStringAndReadsEmptyAsEmptyGuid()
        {
            var id = Guid.NewGuid();
            var json = JsonConvert.SerializeObject(new GuidHolder { Id = id });

            Assert.Equal(id, JsonConvert.DeserializeObject<GuidHolder>(json).Id);
            // An empty string reads as Guid.Empty rather than failing to parse.
            Assert.Equal(Guid.Empty, JsonConvert.DeserializeObject<GuidHolder>("{\"Id\":\"\"}").Id);
        }

        [Fact]
        public void ClientWebPageConfigurationRoundTripsAndDefaultsLockDomain()
        {
            var config = new ClientWebPageConfiguration { Address = "http://localhost/", AllowDownloads = true };

            // A deserialized copy equals the original, so equality compares values and not
            // references.
            Assert.Equal(config, ClientWebPageConfiguration.Deserialize(config.Serialize()));
            // LockDomain is true when the JSON leaves it out.
            Assert.True(ClientWebPageConfiguration.Deserialize("{\"Address\":\"x\"}").LockDomain);
            // Differing only in AllowDownloads is enough to make two configurations unequal.
            Assert.NotEqual(config, new ClientWebPageConfiguration { Address = "http://localhost/" });
        }
    }
}
