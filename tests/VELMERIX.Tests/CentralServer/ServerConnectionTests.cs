/*
 * Tests the connection through WatchedConnection, which stores what the OnConnected and
 * OnDisconnected callbacks receive so each test can check the outcome after Connect returns. A
 * login that succeeds leaves Modules set and Result null until Disconnect. A login that is refused
 * leaves Modules null and Result holding the error code. With no session, calls on the connection
 * throw CSException.
 */
using System;
using CentralServer.ServerConnection;
using Xunit;
using ServerErrorCode = global::CentralServer.ServerErrorCode;
using CSException = global::CentralServer.CSException;

namespace VELMERIX.Tests.CentralServer
{
    /// <summary>
    /// The client library's server connection (CentralServer.ServerConnection.Connection) against
    /// the server stand-in, which answers to localhost with the user admin/admin (VMSServer.json).
    /// </summary>
    public class ServerConnectionTests
    {
        private sealed class WatchedConnection : Connection
        {
            public Modules Modules;
            /// <summary>
            /// Null means OnDisconnected has not run; any code it receives, zero included, is
            /// stored.
            /// </summary>
            public int? Result;

            protected override void OnConnected(Modules modules) => Modules = modules;

            protected override void OnDisconnected(int result) => Result = result;
        }

        private static WatchedConnection ConnectAs(string host, string user, string password)
        {
            var connection = new WatchedConnection { Host = host, User = user, Password = password };
            // The tests read the fields as soon as this returns, so they expect Connect to have
            // run the callbacks by then.
            connection.Connect();
            return connection;
        }

        [Fact]
        public void TheServersUserIsConnectedUntilDisconnect()
        {
            using (var connection = ConnectAs("localhost", "admin", "admin"))
            {
                Assert.NotNull(connection.Modules);
                Assert.NotNull(connection.Modules.AdminSession);
                Assert.Null(connection.Result);
                Assert.Equal(new Version(1, 0, 0, 0), connection.GetServerVersionInfo().ProductVersion);

                connection.Disconnect();

                // A disconnect asked for by the client reports E_CONNECTION_STOPPED to
                // OnDisconnected.
                Assert.Equal((int)ServerErrorCode.E_CONNECTION_STOPPED, connection.Result);
            }
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            using (var connection = ConnectAs("localhost", "admin", "wrong"))
            {
                Assert.Null(connection.Modules);
                Assert.Equal((int)ServerErrorCode.E_INVALID_USERNAME_OR_PASSWORD, connection.Result);
                // GetErrorMessage turns the code into the text of its error name.
                Assert.Equal("E_INVALID_USERNAME_OR_PASSWORD", CSException.GetErrorMessage(connection.Result.Value));
                // With no session, a server query throws rather than returning an empty answer.
                Assert.Throws<CSException>(() => connection.GetServerVersionInfo());
            }
        }

        [Fact]
        public void TheClientUpgradeDataIsTheUpgradeTheServerOffers()
        {
            using (var connection = ConnectAs("localhost", "admin", "admin"))
            {
                var data = connection.GetClientUpgradeData();

                // The three fields are compared as one array, so a failure shows all of them
                // together.
                Assert.Equal(new[] { "localhost", "http://localhost/VMSMonitorSetup.exe", "1.1" }, new[] { data.Host, data.PackageUrl, data.PackageVersion });
            }
        }
    }
}
