/*
 * Tags a data contract class with a Guid and reads that Guid back, so DataContractsStorage can key
 * a contract's stored XML by its type alone. The string constructor goes through Guid.Parse, so a
 * malformed attribute argument throws FormatException when the attribute is read.
 */
using System;
using System.Reflection;

namespace Quanelin.Serialization
{
    [AttributeUsage (AttributeTargets.Class)]
    public class DataContractIdentifierAttribute : Attribute
    {
        public Guid Identifier;
        public DataContractIdentifierAttribute(Guid identifier)
        {
            Identifier = identifier;
        }
        public DataContractIdentifierAttribute(String identifier) : this(Guid.Parse(identifier))
        {
        }
        /// <summary>
        /// Throws ArgumentException for a class without the attribute instead of returning
        /// Guid.Empty.
        /// </summary>
        public static Guid GetDataContractIdentifier <TDataContract> () where TDataContract : class
        {
            var attribute = typeof (TDataContract).GetCustomAttribute<DataContractIdentifierAttribute>();
            if (attribute == null)
            {
                throw new ArgumentException("Contract doesn't have DataContractIdentifier attribute");
            }
            return attribute.Identifier;
        }
    }
}
