/*
 * Tests ResourcesService in two ways. Some tests connect servers through
 * TestDomain.ConnectToStandIn and check notifications, layout deletion across connections and
 * quick search. Others take the save-and-load round trip of servers, passwords, layout sequences
 * and local layouts. The nested Service exposes the protected persistence pair, so one instance's
 * data can be saved with chosen groups and loaded into another. Connecting tests activate the
 * service, make it the running domain and deactivate it in finally; round-trip tests do not
 * activate it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quanelin.Serialization;
using Quanelin.Serialization.Layouts;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.DataContracts;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class ResourcesServiceTests
    {
        /// <summary>
        /// Public wrappers over OnGetPersistentData and OnSetPersistentData. Load always reports
        /// PersistentDataSource.User and defaults to every group.
        /// </summary>
        private class Service : ResourcesService
        {
            public DataContractsStorage Save(PersistentDataGroup groups) => OnGetPersistentData(groups);

            public void Load(DataContractsStorage storage, PersistentDataGroup groups = PersistentDataGroup.All) =>
                OnSetPersistentData(storage, PersistentDataSource.User, groups);
        }

        /// <summary>
        /// Fills every field with a fixed value (port 60555, user operator, password secret) so the
        /// round-trip tests can compare each one after loading.
        /// </summary>
        private static Server AddServer(Service service, string host, bool rememberPassword = false)
        {
            Server server = service.CreateServer();
            server.Title = "Server " + host;
            server.Host = host;
            server.Port = 60555;
            server.User = "operator";
            server.Password = "secret";
            server.RememberPassword = rememberPassword;
            service.AddServer(server, true);
            server.Connect = true;
            return server;
        }

        [Fact]
        public void AServerConnectedToTheStandInHoldsItsResourcesAndARefusedOneIsNotified()
        {
            var service = new Service();
            service.Activate();
            var notified = new List<string>();
            TestDomain.Use(service);
            // Notified is subscribed after Use because it lives on the domain that Use installs;
            // each message text is collected.
            CurrentDomain.Domain.Notified += (sender, e) => notified.Add(e.Text);
            try
            {
                Server server = TestDomain.ConnectToStandIn(service, "admin");
                // This is the same host and user with a wrong password. The refusal is reported
                // with the server and the code E_INVALID_USERNAME_OR_PASSWORD.
                Server refused = TestDomain.ConnectToStandIn(service, "wrong");

                Assert.True(server.IsConnected);
                Assert.Equal(new Guid("7c1e5a52-0f6b-4c55-9a44-3f0c2d5e8a11"), server.Identifier);
                Assert.Equal(new[] { "Channel 1", "Channel 2" }, server.Channels.Select(x => x.Title));
                Layout layout = Assert.IsType<Layout>(server.RootLayoutsVisualGroup.Children[0]);
                Assert.Equal("Layout 1", layout.Title);
                Assert.Equal(new[] { 100, 101 }, layout.Sources.Select(x => x.ResourceIdentifier));
                // The second viewport starts halfway across the layout.
                Assert.Equal(0.5, layout.ViewPorts[1].X);
                VisualGroup group = Assert.Single(server.RootChannelsVisualGroup.Children.OfType<VisualGroup>());
                Assert.Equal("All channels", group.Title);
                Assert.Equal(new[] { "Channel 1", "Channel 2" }, group.Children.Cast<Resource>().Select(x => x.Title));
                Assert.False(refused.IsConnected);
                // The exact formatted resource string is checked first. A looser match follows
                // that only needs the server's text and the error code somewhere in one message.
                Assert.Contains(string.Format(VELMERIX.Application.Properties.Resources.STR_Server_OnDisconnected_Failed_Format, refused, "E_INVALID_USERNAME_OR_PASSWORD"), notified);
                Assert.Contains(notified, x => x.Contains(refused.ToString()) && x.Contains("E_INVALID_USERNAME_OR_PASSWORD"));
            }
            finally
            {
                service.Deactivate();
            }
        }

        [Fact]
        public void TheStandInsExpiredTrialLicenceIsNotifiedNamingTheServer()
        {
            var service = new Service();
            service.Activate();
            var notified = new List<string>();
            TestDomain.Use(service);
            CurrentDomain.Domain.Notified += (sender, e) => notified.Add(e.Text);
            try
            {
                Server server = TestDomain.ConnectToStandIn(service, "admin");

                // The licence date read from the connected server lies in the past, and the
                // trial-expired notice names the server.
                Assert.True(server.LicenseExpirationDate < DateTime.Now);
                Assert.Contains(string.Format(VELMERIX.Application.Properties.Resources.STR_Server_LicenseExpired_Trial_Critical, server), notified);
                Assert.Contains(notified, x => x.Contains(server.ToString()));
            }
            finally
            {
                service.Deactivate();
            }
        }

        [Fact]
        public void AServerLayoutDeletedIsGoneFromTheServersLayoutsOnASecondConnectionToo()
        {
            var service = new Service();
            service.Activate();
            TestDomain.Use(service);
            try
            {
                Server server = TestDomain.ConnectToStandIn(service, "admin");
                Server second = TestDomain.ConnectToStandIn(service, "admin");

                // DeleteLayoutAsync is not awaited, so the asserts below rely on the deletion
                // having taken effect by the time the call returns. Deleting through one
                // connection removes Lobby from the other connection's Layouts as well, while
                // Building remains.
                server.DeleteLayoutAsync(server.Layouts.Single(x => x.Title == "Lobby"));

                Assert.DoesNotContain(server.RootLayoutsVisualGroup.Children.Cast<Layout>(), x => x.Title == "Lobby");
                Assert.DoesNotContain(second.Layouts, x => x.Title == "Lobby");
                Assert.Contains(second.Layouts, x => x.Title == "Building");
            }
            finally
            {
                service.Deactivate();
            }
        }

        [Fact]
        public void QuickSearchFindsTheStandInsChannelByItsTitleOrItsIdentifier()
        {
            var service = new Service();
            service.Activate();
            TestDomain.Use(service);
            try
            {
                TestDomain.ConnectToStandIn(service, "admin");

                // The title search ignores case: CHANNEL 2 finds Channel 2.
                var byTitle = service.FindResources("CHANNEL 2", ResourceQuickSearchScope.QuickAccess | ResourceQuickSearchScope.Title);
                // The identifier search must return the very same resource object as the title
                // search.
                var byIdentifier = service.FindResources("101", ResourceQuickSearchScope.Id);

                Assert.Equal("Channel 2", Assert.Single(byTitle).Resource.Title);
                Assert.Same(Assert.Single(byTitle).Resource, Assert.Single(byIdentifier).Resource);
            }
            finally
            {
                service.Deactivate();
            }
        }

        [Fact]
        public void SavedServersLoadBackAsTheSameConnections()
        {
            var saving = new Service();
            AddServer(saving, "first");
            AddServer(saving, "second");

            var loading = new Service();
            // Save's storage goes straight into another instance's Load, with no serialization in
            // between.
            loading.Load(saving.Save(PersistentDataGroup.All));

            Assert.Equal(new[] { "first", "second" }, loading.Servers.Select(x => x.Host));
            Server server = loading.Servers[0];
            Assert.Equal("Server first", server.Title);
            Assert.Equal(60555, server.Port);
            Assert.Equal("operator", server.User);
            Assert.True(server.Connect);
            // Without RememberPassword the password is not saved, so it loads back as an empty
            // string.
            Assert.Equal(string.Empty, server.Password);
        }

        [Fact]
        public void ServersWrittenAsTheConfigurationImportWritesThemAreLoaded()
        {
            var contract = new ResourcesServicePersistentDataContract();
            // Only title, host, user and Connect are set; the port is left out.
            contract.Servers.Add(new ResourcesServicePersistentDataContract.ServerDataContract { Title = "Imported", Host = "localhost", User = "admin", Connect = true });
            var storage = new DataContractsStorage();
            storage.Add(contract);

            var service = new Service();
            service.Load(storage);
            // Loading the same storage twice leaves one server, not two.
            service.Load(storage);

            Server server = Assert.Single(service.Servers);
            Assert.Equal("localhost", server.Host);
            // With no port in the contract, the loaded server gets 60554.
            Assert.Equal(60554, server.Port);
        }

        [Fact]
        public void RememberedPasswordIsSavedEncryptedAndReadBack()
        {
            var saving = new Service();
            AddServer(saving, "remembered", rememberPassword: true);

            DataContractsStorage storage = saving.Save(PersistentDataGroup.All);
            List<ResourcesServicePersistentDataContract.ServerDataContract> saved = storage.Get<ResourcesServicePersistentDataContract>().Servers;
            // Password.Password holds the stored form, which differs from the plain text.
            Assert.NotEqual("secret", saved[0].Password.Password);

            var loading = new Service();
            loading.Load(storage);
            // Loading turns the stored form back into the original password.
            Assert.Equal(new[] { "secret" }, loading.Servers.Select(x => x.Password));
        }

        [Fact]
        public void ConnectionsAreLeftOutUnlessAsked()
        {
            var saving = new Service();
            AddServer(saving, "first", rememberPassword: true);

            // Settings and LocalResources alone carry no servers. Connections alone carries them,
            // but without the password, even though RememberPassword is set.
            var settingsOnly = saving.Save(PersistentDataGroup.Settings | PersistentDataGroup.LocalResources);
            var withoutPasswords = saving.Save(PersistentDataGroup.Connections);

            Assert.Empty(settingsOnly.Get<ResourcesServicePersistentDataContract>().Servers);
            Assert.Equal(string.Empty, withoutPasswords.Get<ResourcesServicePersistentDataContract>().Servers[0].Password.Password);
        }

        [Fact]
        public void RemovedServerIsNotSavedAndTellsItsListeners()
        {
            var service = new Service();
            Server kept = AddServer(service, "kept");
            Server removed = AddServer(service, "removed");
            var events = new List<string>();
            removed.Removed += (sender, e) => events.Add("server");
            // The recorded order shows the server's Removed event fires before the service's
            // ServerRemoved.
            service.ServerRemoved += (sender, e) => events.Add("service " + e.Server.Host);

            service.RemoveServer(removed);

            Assert.Equal(new[] { "server", "service removed" }, events);
            var loading = new Service();
            // Saving after the removal and loading into a new instance shows that only the kept
            // server was persisted.
            loading.Load(service.Save(PersistentDataGroup.All));
            Assert.Equal(new[] { kept.Host }, loading.Servers.Select(x => x.Host));
        }
    
        [Fact]
        public void NewLayoutSequenceGetsTheNextLocalIdentifierAndLoadsBackWithItsSteps()
        {
            var saving = new Service();
            // The sequence is saved with Identifier -1 and loads back as 1001.
            var sequence = new LayoutSequence(null) { Identifier = -1, Title = "Rounds" };
            sequence.Layouts.Add(new LayoutSequenceItem { Identifier = 7, Title = "Entrance", Pause = 30 });
            saving.SaveLayoutSequence(sequence);
            var edited = sequence.Clone();
            edited.Title = "Night rounds";
            // Saving the edited clone replaces the first entry: one sequence loads back, with the
            // new title and the original step.
            saving.SaveLayoutSequence(edited);

            var loading = new Service();
            // Saving only LocalResources is enough to carry layout sequences.
            loading.Load(saving.Save(PersistentDataGroup.LocalResources));

            LayoutSequence loaded = Assert.Single(loading.LayoutSequences);
            Assert.Equal(1001, loaded.Identifier);
            Assert.Equal("Night rounds", loaded.Title);
            LayoutSequenceItem step = Assert.Single(loaded.Layouts);
            Assert.Equal(7, step.Identifier);
            Assert.Equal(30, step.Pause);
        }
    
        [Fact]
        public void ASavedLocalLayoutIsAmongTheLayoutsAfterLoading()
        {
            var layout = new DataContractsStorage();
            // A local layout is stored as its own DataContractsStorage, nested in the Layouts list
            // of the service's contract.
            layout.Add(new LayoutDataContract { Identifier = 1002, Title = "Desk", ViewPorts = { new LayoutViewPortDataContract { ResourceIdentifier = 100, Width = 1, Height = 1 } } });
            var data = new ResourcesServicePersistentDataContract();
            data.Layouts.Add(layout);
            var storage = new DataContractsStorage();
            storage.Add(data);
            var service = new Service();

            service.Load(storage);

            // Guid.Empty as the server identifier finds the local layout, which IsLocal confirms.
            Layout loaded = service.FindLayout(Guid.Empty, 1002);
            Assert.True(loaded.IsLocal);
            Assert.Equal("Desk", loaded.Title);
            Assert.Equal(100, Assert.Single(loaded.Sources).ResourceIdentifier);
        }
    }
}
