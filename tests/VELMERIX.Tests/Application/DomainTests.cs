using System;
using System.IO;
using Quanelin.Serialization;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.HttpApi.DataContracts;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class DomainTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        private string PersistentDataPath => Path.Combine(_directory, "user.config");

        public void Dispose()
        {
            if (Directory.Exists(_directory))
                Directory.Delete(_directory, true);
        }

        private Domain ActivateDomain()
        {
            var domain = new Domain(null, PersistentDataPath);
            domain.Activate();
            return domain;
        }

        [Fact]
        public void DataChangedWhileActiveIsReadBackOnNextActivation()
        {
            ActivateDomain().ResolveService<CustomDataService>().AddCustomDataContract(
                new HttpApiServicePersistentDataContract { IsHttpApiEnabled = true, HttpApiPort = 9123 });

            var contract = ActivateDomain().ResolveService<CustomDataService>().GetCustomDataContract<HttpApiServicePersistentDataContract>();

            Assert.True(contract.IsHttpApiEnabled);
            Assert.Equal(9123, contract.HttpApiPort);
            Assert.False(contract.IsExternalConnectionsEnabled);
        }

        [Fact]
        public void SavingKeepsDataOfServicesNotInThisRun()
        {
            var absentService = Guid.NewGuid();
            var stored = new DataContractsStorage();
            stored.AddData(absentService, "kept");
            Directory.CreateDirectory(_directory);
            File.WriteAllText(PersistentDataPath, Serializer.Serialize(stored));

            ActivateDomain().ResolveService<CustomDataService>().AddCustomDataContract(new HttpApiServicePersistentDataContract());

            var saved = Serializer.Deserialize<DataContractsStorage>(File.ReadAllText(PersistentDataPath));
            Assert.Equal("kept", saved.FindData(absentService));
        }

        [Fact]
        public void ExportHoldsOnlyTheRequestedGroups()
        {
            var domain = ActivateDomain();
            domain.ResolveService<CustomDataService>().AddCustomDataContract(new HttpApiServicePersistentDataContract { HttpApiPort = 9123 });

            DataContractsStorage settings = domain.ExportPersistentData(PersistentDataGroup.Settings);
            DataContractsStorage localResources = domain.ExportPersistentData(PersistentDataGroup.LocalResources);

            // The custom data (local resources) is known by its port from the HTTP API's own settings.
            Assert.NotEmpty(settings.DataContracts.Keys);
            Assert.All(settings.DataContracts.Keys, key => Assert.NotEqual(9123, settings.Get<DataContractsStorage>(key).Get<HttpApiServicePersistentDataContract>()?.HttpApiPort));
            Assert.Contains(localResources.DataContracts.Keys, key => localResources.Get<DataContractsStorage>(key).Get<HttpApiServicePersistentDataContract>()?.HttpApiPort == 9123);
        }
    }
}
