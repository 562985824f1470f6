/*
 * Drives ConnectionsViewModel through one server's whole life, with a fresh ResourcesService
 * registered through TestDomain.Use. The add page saves a new server into the service and closes,
 * and the edit page opens with the selected server's values and saves into that same object.
 * Disconnecting clears the server's Connect flag, and removing takes it out of the service.
 */
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Connections;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class ConnectionsListTests
    {
        [Fact]
        public void ServerIsAddedEditedDisconnectedAndRemovedThroughTheList()
        {
            var resourcesService = new ResourcesService();
            TestDomain.Use(resourcesService);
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
            // The page never set a port, yet the saved server has 60554, and a new server comes
            // out set to connect.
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
            // Once the server is disconnected, the disconnect command is no longer offered.
            Assert.False(connections.DisconnectServerCommand.CanExecute(null));

            connections.RemoveServerCommand.Execute(null);

            Assert.Empty(resourcesService.Servers);
            // With the list empty, editing is no longer offered either.
            Assert.False(connections.EditServerCommand.CanExecute(null));
        }
    }
}
