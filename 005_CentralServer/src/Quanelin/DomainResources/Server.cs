/*
 * Represents a server resource built from a native server record through the base header only.
 * System id, server GUID, roles and connection string start as null, Guid.Empty and the default
 * ServerRoles value, and they change through their setters.
 */
using System;
using System.Runtime.InteropServices;
using CentralServer;
using ClientSessions;
using VMS.Shared;

namespace Quanelin.DomainResources
{
    public class Server : Resource
    {
        private string _systemId = null;

        private Guid _serverGuid = Guid.Empty;

        /// <summary>
        /// No initializer, so Roles is the enum's zero value until it is set.
        /// </summary>
        private ServerRoles _roles;

        private string _connectionString = null;

        /// <summary>
        /// Reads the shared resource header only; the server fields of the record are not read.
        /// </summary>
        internal unsafe void Init(ClientSessions.CServerData* Data)
        {
            Init((CentralServer.CResourceData*)Data);
        }

        public string SystemId
        {
            get
            {
                return _systemId;
            }
            set
            {
                _systemId = value;
            }
        }

        public Guid ServerGuid
        {
            get
            {
                return _serverGuid;
            }
            set
            {
                _serverGuid = value;
            }
        }

        public ServerRoles Roles
        {
            get
            {
                return _roles;
            }
            set
            {
                _roles = value;
            }
        }

        public string ConnectionString
        {
            get
            {
                return _connectionString;
            }
            set
            {
                _connectionString = value;
            }
        }
    }
}
