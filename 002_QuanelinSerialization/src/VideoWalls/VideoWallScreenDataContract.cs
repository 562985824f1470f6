/*
 * Describes one screen of a video wall by identifier, title, position and size, with a CustomData
 * storage for extra contracts; all members share Order 0, so they are written in alphabetical
 * order.
 */
using System;
using System.Runtime.Serialization;

namespace Quanelin.Serialization.VideoWalls
{
    [DataContract(Namespace = "http://schemas.cynotec.example/garvanex/20160123")]
    public class VideoWallScreenDataContract
    {
        [DataMember (Order = 0)]
        public int Identifier;
        [DataMember (Order = 0)]
        public String Title;
        [DataMember (Order = 0)]
        public double X;
        [DataMember (Order = 0)]
        public double Y;
        [DataMember (Order = 0)]
        public double Width;
        [DataMember (Order = 0)]
        public double Height;
        [DataMember (Order = 0)]
        public DataContractsStorage CustomData;
        public VideoWallScreenDataContract()
        {
            Initialize();
        }
        void Initialize()
        {
            Title = String.Empty;
            CustomData = new DataContractsStorage();
        }
        /// <summary>
        /// Gives Title and CustomData their constructor defaults, since deserialization bypasses
        /// the constructor and absent elements would otherwise leave them null.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }
    }
}
