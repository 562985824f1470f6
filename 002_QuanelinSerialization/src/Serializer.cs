/*
 * Turns a data contract into an XML string and back with DataContractSerializer, using the same
 * known types in both directions; DataContractsStorage stores its entries through these calls.
 */
using System;
using System.Xml;
using System.Text;
using System.IO;
using System.Runtime.Serialization;

namespace Quanelin.Serialization
{
    public static class Serializer
    {
        public static String Serialize <TDataContract> (TDataContract obj, Type[] knownTypes = null)
        {
            var serializer = new DataContractSerializer(typeof(TDataContract), knownTypes);
            var builder = new StringBuilder();
            using (var writer = XmlWriter.Create(builder))
            {
                serializer.WriteObject(writer, obj);
            }
            return builder.ToString();
        }
        public static TDataContract Deserialize<TDataContract>(String xml, Type[] knownTypes = null)
        {
            var serializer = new DataContractSerializer(typeof(TDataContract), knownTypes);
            using (var reader = new StringReader(xml))
            {
                using (var xmlReader = XmlReader.Create(reader))
                {
                    return (TDataContract)serializer.ReadObject(xmlReader);
                }
            }
        }
    }
}
