/*
 * Checks ConfigurationDataContractsStorageReader.ReadFile on files written to a temporary path. A
 * domain storage serialized as plain text is read back with its nested storage and server list
 * intact. Files whose bytes are too short or of no known kind are refused with
 * UnknownFileFormatException. xUnit creates a new instance for each test, so each test gets its
 * own unique path, and Dispose deletes the file afterwards.
 */
using System;
using System.IO;
using System.Linq;
using Quanelin.Serialization;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Application.Views.ConfigurationManagement;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class ConfigurationReaderTests : IDisposable
    {
        /// <summary>
        /// The key of the resources service's storage inside the domain storage; the test writes
        /// and reads under it.
        /// </summary>
        private static readonly Guid ResourcesServiceIdentifier = Guid.Parse("{EC2D70FD-E333-4541-BD25-D3479ABFB17A}");

        private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".vmc");

        public void Dispose()
        {
            if (File.Exists(_path))
                File.Delete(_path);
        }

        [Fact]
        public void PlainExportIsReadBackByItsXmlSignature()
        {
            var servers = new ResourcesServicePersistentDataContract();
            servers.Servers.Add(new ResourcesServicePersistentDataContract.ServerDataContract { Title = "North", Host = "localhost", Port = 60554 });
            servers.Servers.Add(new ResourcesServicePersistentDataContract.ServerDataContract { Title = "South", Host = "localhost", Port = 60555 });
            var service = new DataContractsStorage();
            service.Add(servers);
            var domain = new DataContractsStorage();
            domain.Add(ResourcesServiceIdentifier, service);
            // As the export writes a file without a password.
            File.WriteAllText(_path, Serializer.Serialize(domain));

            var read = ConfigurationDataContractsStorageReader.ReadFile(null, _path);

            var readServers = read.Get<DataContractsStorage>(ResourcesServiceIdentifier).Get<ResourcesServicePersistentDataContract>().Servers;
            Assert.Equal(new[] { "North", "South" }, readServers.Select(x => x.Title));
        }

        /// <summary>
        /// Each byte array is the whole file, and each is expected to be refused.
        /// </summary>
        [Theory]
        [InlineData(new byte[] { 0x3C, 0x3F, 0x78 })]
        [InlineData(new byte[] { 0x50, 0x4B, 0x03, 0x04, 0x00 })]
        public void ShortOrUnknownFileIsRefused(byte[] content)
        {
            File.WriteAllBytes(_path, content);

            Assert.Throws<ConfigurationDataContractsStorageReader.UnknownFileFormatException>(() => ConfigurationDataContractsStorageReader.ReadFile(null, _path));
        }
    }
}
