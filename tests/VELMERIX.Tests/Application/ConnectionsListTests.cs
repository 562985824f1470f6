using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Connections;
using Xunit;

namespace VELMERIX.Tests.Application
{
    [Collection(nameof(CurrentDomain))]
    public class ConnectionsListTests
    {
        /// <summary>
        /// Makes the running domain one of the given services alone: the whole domain's window
        /// service holds WPF windows, which don't load here.
        /// </summary>
        internal static void UseDomain(params PersistentDomainService[] services)
        {
            var domain = (Domain)FormatterServices.GetUninitializedObject(typeof(Domain));
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(Domain).GetField("_services", Private).SetValue(domain, services.ToList());
            typeof(Domain).GetField("_servicesByType", Private).SetValue(domain, services.ToDictionary(x => x.GetType()));
            foreach (PersistentDomainService service in services)
            {
                typeof(PersistentDomainService).GetProperty("Identifier", Private).SetValue(service, service.GetType().GUID);
            }
            typeof(CurrentDomain).GetProperty(nameof(CurrentDomain.Domain)).SetValue(null, domain);
        }

        [Fact]
        public void ServerIsAddedEditedDisconnectedAndRemovedThroughTheList()
        {
            var resourcesService = new ResourcesService();
            UseDomain(resourcesService);
            var connections = new ConnectionsViewModel();

            connections.AddServerCommand.Execute(null);
            var page = Assert.IsType<AddEditServerViewModel>(connections.ViewModel);
            page.Host = "localhost";
            page.User = "operator";
            page.Password = "secret";
            page.RememberPassword = true;
            page.SaveCommand.Execute(null);

            Server server = Assert.Single(resourcesService.Servers);
            Assert.Null(connections.ViewModel);
            Assert.Equal(new object[] { "localhost", 60554, "operator", "secret", true, true }, new object[] { server.Host, server.Port, server.User, server.Password, server.RememberPassword, server.Connect });
            Assert.NotEmpty(server.Title);

            connections.SelectedServer = server;
            connections.EditServerCommand.Execute(null);
            page = Assert.IsType<AddEditServerViewModel>(connections.ViewModel);
            Assert.Equal(new object[] { "localhost", 60554, "operator" }, new object[] { page.Host, page.Port, page.User });
            page.ServerTitle = "North";
            page.Port = 60555;
            page.SaveCommand.Execute(null);
            connections.DisconnectServerCommand.Execute(null);

            Assert.Equal(new object[] { "North", 60555, false }, new object[] { server.Title, server.Port, server.Connect });
            Assert.False(connections.DisconnectServerCommand.CanExecute(null));

            connections.RemoveServerCommand.Execute(null);

            Assert.Empty(resourcesService.Servers);
            Assert.False(connections.EditServerCommand.CanExecute(null));
        }
    }
}
