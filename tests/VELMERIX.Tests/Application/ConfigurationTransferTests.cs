using System;
using System.IO;
using Quanelin.Serialization;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Application.Views.ConfigurationManagement;
using VELMERIX.Shared.Helpers;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class ConfigurationTransferTests : IDisposable
    {
        private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".vmc");

        public void Dispose()
        {
            if (File.Exists(_path))
                File.Delete(_path);
        }

        private static PersistentDataGroup OnlyConnectionsWithPasswords(ConfigurationTransferViewModel viewModel)
        {
            foreach (ConfigurationTransferGroupViewModel group in viewModel.Groups)
            {
                group.IsSelected = group.Group == PersistentDataGroup.ConnectionsWithPasswords;
            }
            return viewModel.SelectedGroups;
        }

        /// <summary>
        /// The dialogs' transfers show WPF dialogs and message boxes, which don't load here: the
        /// test makes the calls they make between them.
        /// </summary>
        [Fact]
        public void PasswordProtectedExportOfConnectionsWithPasswordsCarriesThemAsPlainText()
        {
            var exporting = new ResourcesService();
            TestDomain.Use(exporting);
            Server server = exporting.CreateServer();
            server.Host = "localhost";
            server.Password = "secret";
            server.RememberPassword = true;
            exporting.AddServer(server, true);

            PersistentDataGroup exported = OnlyConnectionsWithPasswords(new ConfigurationExportViewModel());
            string content = Serializer.Serialize(CurrentDomain.Domain.ExportPersistentData(exported | PersistentDataGroup.PasswordProtected));
            EncryptedConfigurationHelper.EncryptDataToFile(_path, content, "file password");

            var importing = new ResourcesService();
            TestDomain.Use(importing);
            var storage = Serializer.Deserialize<DataContractsStorage>(EncryptedConfigurationHelper.DecryptDataFromFile(_path, "file password"));
            CurrentDomain.Domain.ImportPersistentData(storage, PersistentDataSource.User, OnlyConnectionsWithPasswords(new ConfigurationImportViewModel()));

            var saved = storage.Get<DataContractsStorage>(typeof(ResourcesService).GUID).Get<ResourcesServicePersistentDataContract>().Servers;
            Assert.Equal("secret", Assert.Single(saved).Password.Password);
            Assert.Equal("secret", Assert.Single(importing.Servers).Password);
        }
    }
}
