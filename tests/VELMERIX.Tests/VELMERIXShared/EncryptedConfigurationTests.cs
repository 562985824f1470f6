using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Quanelin.Serialization;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Shared.Helpers;
using Xunit;

namespace VELMERIX.Tests.VELMERIXShared
{
    public class EncryptedConfigurationTests : IDisposable
    {
        private static readonly Guid ResourcesServiceIdentifier = Guid.Parse("{EC2D70FD-E333-4541-BD25-D3479ABFB17A}");

        private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".vmc");

        public void Dispose()
        {
            if (File.Exists(_path))
                File.Delete(_path);
        }

        private static string ExportTwoServers()
        {
            var servers = new ResourcesServicePersistentDataContract();
            servers.Servers.Add(new ResourcesServicePersistentDataContract.ServerDataContract { Title = "North", Host = "localhost", Port = 60554, User = "admin" });
            servers.Servers.Add(new ResourcesServicePersistentDataContract.ServerDataContract { Title = "South", Host = "localhost", Port = 60555, Connect = true });
            var service = new DataContractsStorage();
            service.Add(servers);
            var domain = new DataContractsStorage();
            domain.Add(ResourcesServiceIdentifier, service);
            return Serializer.Serialize(domain);
        }

        [Fact]
        public void ExportedServersBehindPasswordReadBackOnlyWithThatPassword()
        {
            EncryptedConfigurationHelper.EncryptDataToFile(_path, ExportTwoServers(), "s3cret");

            Assert.Equal(EncryptedConfigurationHelper.EncryptedConfigurationFileSignature, File.ReadAllBytes(_path).Take(4).ToArray());
            Assert.Throws<CryptographicException>(() => EncryptedConfigurationHelper.DecryptDataFromFile(_path, "secret"));

            var domain = Serializer.Deserialize<DataContractsStorage>(EncryptedConfigurationHelper.DecryptDataFromFile(_path, "s3cret"));
            var servers = domain.Get<DataContractsStorage>(ResourcesServiceIdentifier).Get<ResourcesServicePersistentDataContract>().Servers;
            Assert.Equal(new[] { "North", "South" }, servers.Select(x => x.Title));
            Assert.Equal(new[] { 60554, 60555 }, servers.Select(x => x.Port));
            Assert.True(servers[1].Connect);
        }
    }
}
