/*
 * Gives MQTT clients their configuration-object identity, cloning and serialization over the
 * native record owned by NativeMqttBase. Id at offset 8 and the object type given to the
 * constructor make up ObjectId, and CSObjectRecord performs serialization and the parent lookup.
 * CloneInstance asks the virtual CreateEmpty for a blank MqttClient, copies the native data into
 * it with Module1.CopyMqttClientData, then carries over DatabaseType, which lives only on the
 * managed side.
 */
using System;
using VMS.Shared;
using static CentralServer.MqttClient;

namespace CentralServer
{
    /// <summary>Абстрактный базовый класс объекта конфигурации.</summary>
    public abstract class MqttObjectBase : NativeMqttBase, ICSObject
    {
        public virtual byte[] SerializeToByteArray()
        {
            return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
        }

        public virtual int GetParentResourceId()
        {
            return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
        }

        /// <summary>
        /// Set only by the constructor; a clone receives its type from its own constructor rather
        /// than by copy.
        /// </summary>
        public OBJECT_TYPE m_ObjectType;
        protected DatabaseType _DatabaseType;

        protected MqttObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            // New objects count as Configuration objects until told otherwise.
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return this.CloneInstance();
        }

        public virtual MqttClient CloneEx()
        {
            return this.CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get => (CSObjectTypes)this.m_ObjectType;
        }

        public virtual unsafe int Id
        {
            get => *(int*)((long)this.m_pData + 8L);
            set => *(int*)((long)this.m_pData + 8L) = value;
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)this.m_pData);
        }

        public virtual unsafe bool IsSystemObject
        {
            get
            {
                int id = *(int*)((long)this.m_pData + 8L);
                // System objects have ids 1 to 100 inclusive: 1 and 100 give true, while 0 and 101
                // give false.
                return id <= MqttClient.LastSystemObjectId && id > 0;
            }
        }

        public static int LastSystemObjectId => 100;

        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId result = default;
                int id = this.Id;
                CSObjectTypes ot = this.ObjectType;
                result.Type = ot;
                result.Id = id;
                return result;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get => this._DatabaseType;
            set => this._DatabaseType = value;
        }

        protected virtual unsafe MqttClient CloneInstance()
        {
            CMqttClientData* pdata = this.m_pData;
            // The cast throws InvalidCastException if a CreateEmpty override returns something
            // other than an MqttClient.
            MqttClient result_pdata = (MqttClient)CreateEmpty();
            Module1.CopyMqttClientData(result_pdata.m_pData, pdata);
            result_pdata._DatabaseType = _DatabaseType;
            return result_pdata;
        }

        protected virtual object CreateEmpty()
        {
            return new MqttClient();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // The values handed over start at offset 24, just past the shared fields that end with
            // FolderId at 20.
            Module1.SetMqttClientAsVariant((MqttClientVariants*)((long)this.m_pData + 24L), (NativeLists.CComVariantArray*)vData);
        }
    }
}
