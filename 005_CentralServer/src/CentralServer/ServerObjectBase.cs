/*
 * Gives GSM modems their configuration-object identity, cloning and serialization over the native
 * CGsmModemData record owned by NativeObjectBase. ObjectId combines the id at offset 8 with the
 * object type fixed by the constructor, and CSObjectRecord carries out serialization and the
 * parent lookup. CloneInstance creates a blank GsmModem through CreateEmpty, copies the native
 * record with Module1.CopyGsmModemData, then sets DatabaseType, since that value is held only in a
 * managed field.
 */
using System;
using VMS.Shared;
using static CentralServer.GsmModem;

namespace CentralServer
{
    /// <summary>Абстрактный базовый класс объекта конфигурации.</summary>
    public abstract class ServerObjectBase : NativeObjectBase, ICSObject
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
        /// Fixed at construction; a clone takes its own value from its constructor instead of
        /// copying it.
        /// </summary>
        public OBJECT_TYPE m_ObjectType;
        protected DatabaseType _DatabaseType;

        protected ServerObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            // Defaults to Configuration for every newly built object.
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance();
        }

        public virtual GsmModem CloneEx()
        {
            return CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get => (CSObjectTypes)m_ObjectType;
        }

        public virtual unsafe int Id
        {
            get => *(int*)((long)m_pData + 8L);
            set => *(int*)((long)m_pData + 8L) = value;
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }

        public virtual unsafe bool IsSystemObject
        {
            get
            {
                int id = *(int*)((long)m_pData + 8L);
                // Ids 1 to 100 are system objects: a modem with id 5 is one, while id 0 or 101 is
                // not.
                return id <= LastSystemObjectId && id > 0;
            }
        }

        public static int LastSystemObjectId => 100;

        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId result = default;
                int id = Id;
                CSObjectTypes ot = ObjectType;
                result.Type = ot;
                result.Id = id;
                return result;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get => _DatabaseType;
            set => _DatabaseType = value;
        }

        protected virtual unsafe GsmModem CloneInstance()
        {
            // If a CreateEmpty override returns anything other than a GsmModem, this cast throws
            // InvalidCastException.
            GsmModem obj = (GsmModem)CreateEmpty();
            Module1.CopyGsmModemData(obj.m_pData, m_pData);
            obj._DatabaseType = _DatabaseType;
            return obj;
        }

        protected virtual object CreateEmpty()
        {
            return new GsmModem();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.SetGsmModemAsVariant((GsmModemVariants*)((long)m_pData + 24L), (NativeLists.CComVariantArray*)vData);
        }
    }
}
