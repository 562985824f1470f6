/*
 * Serializable root that holds every server group as a list, with each group written through its
 * own data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Quanelin.Serialization;

namespace VELMERIX.Application.Views.Connections.DataContracts
{
    /// <summary>
    /// Defines the data contract for servers groups serialization.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
    [DataContractIdentifier("{479FEA9A-C7B6-494E-9615-C4F4F0214134}")]
    public class ServersGroupsDataContract
    {
        [DataMember(Order = 0)]
        public List<ServersGroupDataContract> ServersGroups;

        /// <summary>
        /// Creates a new <see cref="ServersGroupsDataContract"/> instance.
        /// </summary>
        public ServersGroupsDataContract()
        {
            Initialize();
        }

        private void Initialize()
        {
            ServersGroups = new List<ServersGroupDataContract>();
        }

        /// <summary>
        /// This runs before members are read, because data contract deserialization skips the
        /// constructor; an input without ServersGroups therefore yields an empty list, not null.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }
    }
}
