/*
 * Describes a video wall as a data contract with row and column counts, a list of screens and a
 * CustomData storage. Its DataContractIdentifier lets it be kept as a keyed entry in
 * DataContractsStorage.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Quanelin.Serialization.VideoWalls
{
    [DataContract(Namespace = "http://schemas.cynotec.example/garvanex/20160123")]
    [DataContractIdentifier("{959F8466-1181-4BF7-88CF-FEE6A2953F32}")]
    public class VideoWallDataContract
    {
        [DataMember (Order = 0)]
        public int RowCount;
        [DataMember (Order = 0)]
        public int ColumnCount;
        [DataMember (Order = 0)]
        public List <VideoWallScreenDataContract> Screens;
        [DataMember (Order = 0)]
        public DataContractsStorage CustomData;
        public VideoWallDataContract()
        {
            Initialize();
        }
        void Initialize()
        {
            Screens = new List <VideoWallScreenDataContract>();
            CustomData = new DataContractsStorage();
        }
        /// <summary>
        /// Restores empty Screens and CustomData before members are read, because the serializer
        /// does not run the constructor.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }
    }
}
