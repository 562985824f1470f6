/*
 * Serializable description of one named group of servers: its own identifier, its title, the
 * identifiers of its member servers and whether the group is shown expanded.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Quanelin.Serialization;

namespace VELMERIX.Application.Views.Connections.DataContracts
{
    /// <summary>
    /// Defines the data contract for servers group serialization.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
    [DataContractIdentifier("{0389EADD-FBB0-4993-B4D7-54ACF6261F96}")]
    public class ServersGroupDataContract
    {
        [DataMember(Order = 0)]
        public Guid Identifier;

        [DataMember(Order = 0)]
        public string Title;

        /// <summary>
        /// Member servers are held by Guid only, not as full server records, and the list starts
        /// empty rather than null.
        /// </summary>
        [DataMember(Order = 0)]
        public List<Guid> Servers;

        [DataMember(Order = 0)]
        public bool IsExpanded;

        /// <summary>
        /// Creates a new <see cref="ServersGroupDataContract"/> instance.
        /// </summary>
        public ServersGroupDataContract()
        {
            Initialize();
        }

        private void Initialize()
        {
            Servers = new List<Guid>();
        }

        /// <summary>
        /// Data contract deserialization does not run the constructor, so this callback creates the
        /// list before members are read; if the input has no Servers member, the list stays empty
        /// rather than null.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }
    }
}
