/*
 * Describes a layout as a data contract with row and column counts, a list of view ports and a
 * CustomData storage for extra contracts. Its DataContractIdentifier lets it be kept as a keyed
 * entry in a DataContractsStorage.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Quanelin.Serialization.Layouts
{
    [DataContract(Namespace = "http://schemas.cynotec.example/garvanex/20160123")]
    [DataContractIdentifier("{959F8466-1181-4BF7-88CF-FEE6A2953F32}")]
    public class LayoutDataContract
    {
        /// <summary>
        /// All members share Order 0, so DataContractSerializer writes them alphabetically;
        /// renaming a member changes both its element name and its position.
        /// </summary>
        [DataMember(Order = 0)]
        public int Type;
        [DataMember(Order = 0)]
        public Guid ServerIdentifier;
        [DataMember(Order = 0)]
        public int Identifier;
        [DataMember(Order = 0)]
        public String Title;
        [DataMember(Order = 0)]
        public int RowCount;
        [DataMember(Order = 0)]
        public int ColumnCount;
        [DataMember(Order = 0)]
        public List<LayoutViewPortDataContract> ViewPorts;
        [DataMember(Order = 0)]
        public DataContractsStorage CustomData;
        public LayoutDataContract()
        {
            Initialize();
        }
        void Initialize()
        {
            ServerIdentifier = Guid.Empty;
            Title = String.Empty;
            ViewPorts = new List<LayoutViewPortDataContract>();
            CustomData = new DataContractsStorage();
        }
        /// <summary>
        /// The serializer skips constructors, so Initialize runs here to give members missing from
        /// the XML the same defaults that a new instance has.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }
    }
}
