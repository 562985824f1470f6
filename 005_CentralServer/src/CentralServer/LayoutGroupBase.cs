/*
 * A layout group is a managed handle on a native resource record reached through m_pData. Each
 * property casts that pointer to the header or resource layout and reads or writes one field in
 * place. LayoutGroupBase supplies object identity, the system-object test, cloning and variant
 * export. LayoutGroupResourceBase adds title, folder and version, LayoutGroupResource fixes the
 * object type to LayoutGroup, and LayoutGroup names its resource type. Serialization and the
 * parent id are delegated to CSObjectRecord, and cloning copies the native record and then the
 * managed database type, which lives outside it.
 */
using System;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
    public abstract class LayoutGroupBase : DisposableBase, ICSObject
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
        /// Set once by the constructor; ObjectType reinterprets its number as CSObjectTypes.
        /// </summary>
        public OBJECT_TYPE m_ObjectType;
        /// <summary>
        /// Starts as Configuration and is the only managed field that CloneInstance copies
        /// explicitly.
        /// </summary>
        protected DatabaseType _DatabaseType;

        protected LayoutGroupBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance();
        }

        public virtual LayoutGroup CloneEx()
        {
            return CloneInstance();
        }

        #region ICSObject Members

        public virtual CSObjectTypes ObjectType
        {
            get
            {
                return (CSObjectTypes)m_ObjectType;
            }
        }

        public virtual unsafe int Id
        {
            get
            {
                return (*(global::CentralServer.CObjectData*)m_pData).VmsObjectHeader.g_nId;
            }
            set
            {
                (*(global::CentralServer.CObjectData*)m_pData).VmsObjectHeader.g_nId = value;
            }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }

        public virtual unsafe bool IsSystemObject
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int nTemp;
                int id = (*(global::CentralServer.CObjectData*)m_pData).VmsObjectHeader.g_nId;
                // Ids 1 to 100 inclusive count as system objects: 100 gives true, while 101, 0 and
                // any negative id give false.
                if (id <= LastSystemObjectId && id > 0)
                    nTemp = 1;
                else
                    nTemp = 0;
                return (byte)nTemp != 0;
            }
        }

        public static int LastSystemObjectId
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// Built from the virtual Id and ObjectType properties, so an override of either changes
        /// the result.
        /// </summary>
        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId ret = default(ObjectId);

                int id = Id;
                CSObjectTypes t = ObjectType;
                ret.Type = t;
                ret.Id = id;

                return ret;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get
            {
                return _DatabaseType;
            }
            set
            {
                _DatabaseType = value;
            }
        }
        #endregion

        /// <summary>
        /// CreateEmpty is virtual, so an override that returns something other than a LayoutGroup
        /// makes this cast throw InvalidCastException. The native record is then copied into the
        /// new object with Module1.CopyResourceData. A LayoutGroup from the default CreateEmpty
        /// gets its type tag from its own constructor rather than by copying.
        /// </summary>
        protected virtual unsafe LayoutGroup CloneInstance()
        {
            LayoutGroup newObj = (LayoutGroup)CreateEmpty();
            Module1.CopyResourceData(newObj.m_pData, m_pData);
            newObj._DatabaseType = _DatabaseType;
            return newObj;
        }

        protected virtual object CreateEmpty()
        {
            return new LayoutGroup();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Hands the native code the record address advanced by 4 bytes, viewed as the client
            // unit group fields, together with the variant array.
            Module1.SetClientUnitGroupAsVariant((ClientUnitGroupFields*)((byte*)m_pData + 4), (NativeLists.CComVariantArray*)vData);
        }
    }

    public abstract class LayoutGroupResourceBase : LayoutGroupBase, IResource
    {
        protected LayoutGroupResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe string Title
        {
            get
            {
                return new string((char*)((*(global::CentralServer.CResourceData*)m_pData).Title.m_T));
            }
            // Setting goes through CSObjectRecord.SetTitle instead of writing the fixed buffer
            // directly; the getter returns a copy up to the first null.
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }

        public virtual unsafe int FolderId
        {
            get
            {
                return (*(global::CentralServer.CResourceData*)m_pData).g_nFolderId;
            }
            set
            {
                (*(global::CentralServer.CResourceData*)m_pData).g_nFolderId = value;
            }
        }

        public virtual unsafe int ResourceVersion
        {
            get
            {
                return (*(global::CentralServer.CResourceData*)m_pData).VmsObjectHeader.g_nVersion;
            }
        }

        public abstract ResourceType Type
        {
            get;
        }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }

    public abstract class LayoutGroupResource : LayoutGroupResourceBase
    {
        public LayoutGroupResource()
            : base(OBJECT_TYPE.LayoutGroup)
        {
        }
    }

    /// <summary>
    /// layout group resource
    /// </summary>
    public class LayoutGroup : LayoutGroupResource
    {
        public override ResourceType Type
        {
            get { return ResourceType.LayoutGroup; }
        }
    }
}
