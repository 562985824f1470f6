/*
 * Gives ONVIF servers their configuration-object identity, cloning and serialization over the
 * native COnvifServerData record owned by NativeOnvifBase. The id at offset 8 and the object type
 * from the constructor combine into ObjectId, while CSObjectRecord handles serialization and the
 * parent lookup. CloneInstance gets a blank OnvifServer from CreateEmpty, copies the native data
 * with Module1.CopyOnvifServerData, then copies DatabaseType, which is kept on the managed side
 * only.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>Абстрактный базовый класс объекта конфигурации.</summary>
    public abstract class OnvifObjectBase : NativeOnvifBase, ICSObject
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
        /// Not copied by CloneInstance; the clone's constructor supplies it.
        /// </summary>
        public OBJECT_TYPE m_ObjectType;
        protected DatabaseType _DatabaseType;

        protected OnvifObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            // DatabaseType starts as Configuration for every new object.
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return this.CloneInstance();
        }

        public virtual OnvifServer CloneEx()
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
                // True only for ids 1 through 100; for example, 42 is a system object, while 0 and
                // 150 are not.
                return id <= LastSystemObjectId && id > 0;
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

        protected virtual unsafe OnvifServer CloneInstance()
        {
            // A CreateEmpty override must return an OnvifServer, or this cast throws
            // InvalidCastException.
            OnvifServer result = (OnvifServer)CreateEmpty();
            Module1.CopyOnvifServerData(result.m_pData, m_pData);
            result._DatabaseType = _DatabaseType;
            return result;
        }

        protected virtual object CreateEmpty()
        {
            return new OnvifServer();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Server-specific values begin at offset 24, after the shared fields that end with
            // FolderId at 20.
            Module1.SetOnvifServerAsVariant((OnvifServerValues*)((long)this.m_pData + 24L), (NativeLists.CComVariantArray*)vData);
        }
    }
}
