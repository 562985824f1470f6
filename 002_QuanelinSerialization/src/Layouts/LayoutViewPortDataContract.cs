/*
 * Describes one view port of a layout: position, size, a resource identifier, a title and its own
 * CustomData storage, serialized in the same XML namespace as LayoutDataContract.
 */
using System;
using System.Runtime.Serialization;

namespace Quanelin.Serialization.Layouts
{
    [DataContract(Namespace = "http://schemas.cynotec.example/garvanex/20160123")]
    public class LayoutViewPortDataContract
    {
        [DataMember(Order = 0)]
        public int Type;
        [DataMember(Order = 0)]
        public Guid ServerIdentifier;
        [DataMember(Order = 0)]
        public int ResourceIdentifier;
        [DataMember(Order = 0)]
        public String Title;
        [DataMember(Order = 0)]
        public double X;
        [DataMember(Order = 0)]
        public double Y;
        [DataMember(Order = 0)]
        public double Width;
        [DataMember(Order = 0)]
        public double Height;
        [DataMember(Order = 0)]
        public DataContractsStorage CustomData;
        public LayoutViewPortDataContract()
        {
            Initialize();
        }
        void Initialize()
        {
            ServerIdentifier = Guid.Empty;
            Title = String.Empty;
            CustomData = new DataContractsStorage();
        }
        /// <summary>
        /// Without this hook, a view port read from XML that lacks Title or CustomData would have
        /// them null, because the serializer creates the object without running its constructor.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }
    }
}
