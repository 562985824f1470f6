/*
 * Keeps data contracts as XML strings keyed by Guid, so a layout, view port or screen can carry
 * extra contracts of any type and still be serialized as one data contract itself. The typed Add
 * and Get calls pass the object through Serializer, and the overloads without a Guid take the key
 * from the class's DataContractIdentifier attribute. Every typed path ends in AddData, FindData or
 * RemoveData, which work on the strings directly.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Quanelin.Serialization
{
    [DataContract(Namespace = "http://schemas.cynotec.example/garvanex/20160123")]
    public sealed class DataContractsStorage : ICloneable
    {
        [DataMember (Order = 0)]
        public Dictionary <Guid, String> DataContracts = new Dictionary <Guid, String>();
        public void AddData(Guid identifier, String data)
        {
            // Indexer assignment overwrites an entry with the same key instead of throwing, as
            // Dictionary.Add would.
            DataContracts[identifier] = data;
        }
        public String FindData(Guid identifier)
        {
            string data;
            if (! DataContracts.TryGetValue(identifier, out data))
            {
                return null;
            }
            return data;
        }
        public Boolean RemoveData(Guid identifier)
        {
            return DataContracts.Remove(identifier);
        }
        /// <summary>
        /// Get must be given the same knownTypes as this call, since Deserialize builds its
        /// serializer from them.
        /// </summary>
        public void Add <TDataContract> (Guid identifier, TDataContract contract, System.Type [] knownTypes = null) where TDataContract : class
        {
            AddData(identifier, Serializer.Serialize<TDataContract>(contract, knownTypes));
        }
        public void Add<TDataContract>(TDataContract contract, System.Type[] knownTypes = null) where TDataContract : class
        {
            Add<TDataContract>(GetDataContractIdentifier<TDataContract>(), contract, knownTypes);
        }
        public TDataContract Get <TDataContract> (Guid identifier, System.Type [] knownTypes = null) where TDataContract : class
        {
            var xml = FindData(identifier);
            if (xml == null)
            {
                // A missing key yields null rather than an exception; a stored string that can't
                // be read still throws from Deserialize.
                return default(TDataContract);
            }
            return Serializer.Deserialize<TDataContract>(xml, knownTypes);
        }
        public TDataContract Get<TDataContract>(System.Type[] knownTypes = null) where TDataContract : class
        {
            return Get<TDataContract>(GetDataContractIdentifier<TDataContract>(), knownTypes);
        }
        public void Add(DataContractsStorage storage)
        {
            // Skipping self avoids writing into the dictionary while it is being enumerated; a
            // null storage is ignored.
            if (storage == null || storage == this)
            {
                return;
            }
            foreach (var pair in storage.DataContracts)
            {
                AddData(pair.Key, pair.Value);
            }
        }
        public Boolean Remove<TDataContract>() where TDataContract : class
        {
            return RemoveData(GetDataContractIdentifier<TDataContract>());
        }
        public void Clear()
        {
            DataContracts.Clear();
        }
        public DataContractsStorage Clone()
        {
            var result = new DataContractsStorage();
            // The entries are immutable strings, so the copy shares no mutable state with this
            // storage.
            result.Add(this);
            return result;
        }
        object ICloneable.Clone()
        {
            return Clone();
        }
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            // DataContractSerializer doesn't run field initializers, so if the serialized data set
            // no dictionary it would stay null; this restores an empty one.
            if (DataContracts == null)
            {
                DataContracts = new Dictionary <Guid, String>();
            }
        }
        static Guid GetDataContractIdentifier <TDataContract> () where TDataContract : class
        {
            return DataContractIdentifierAttribute.GetDataContractIdentifier<TDataContract>();
        }
    }
}
