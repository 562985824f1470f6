/*
 * Presents a layout record owned by UnmanagedLayoutHolder as a managed ICSObject and IResource.
 * Identity, version, title and folder are read and written directly through m_pData. DatabaseType
 * lives only in a managed field and starts as Configuration. Cloning asks CreateEmpty for a fresh
 * Layout, whose holder constructor allocates a new native record, and then copies this record's
 * contents into it piece by piece. LayoutBase pins the object type to OT_LAYOUT.
 */
using System;
using System.Runtime.InteropServices;

namespace CentralServer
{
    public abstract class LayoutObjectBase : VMS.Shared.UnmanagedLayoutHolder, ICSObject
    {
        public virtual byte[] SerializeToByteArray()
        {
            return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
        }

        public virtual int GetParentResourceId()
        {
            return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
        }


        public OBJECT_TYPE m_ObjectType;

        protected DatabaseType _DatabaseType;

        /// <summary>
        /// Every layout starts tagged as Configuration data. A clone takes whatever tag the source
        /// has at the time it is cloned.
        /// </summary>
        protected LayoutObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance();
        }

        public virtual Layout CloneEx()
        {
            return CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get { return (CSObjectTypes)m_ObjectType; }
        }

        public virtual unsafe int Id
        {
            get
            {
                return m_pData->ObjectHeader.ObjectId;
            }
            set
            {
                m_pData->ObjectHeader.ObjectId = value;
            }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }

        /// <summary>
        /// An id is a system id only within 1..100. For example, 1 and 100 qualify, while 0 and 101
        /// do not.
        /// </summary>
        public virtual unsafe bool IsSystemObject
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int ObjectId = m_pData->ObjectHeader.ObjectId;
                return ObjectId <= 100 && ObjectId > 0;
            }
        }

        public static int LastSystemObjectId
        {
            get
            {
                return 100;
            }
        }

        public virtual ObjectId ObjectId
        {
            get
            {
                return new ObjectId
                {
                    Id = Id,
                    Type = ObjectType
                };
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

        /// <summary>
        /// Three copies fill the new record: the visual layout block at byte offset 24, the
        /// resource fields through CopyResourceData, and a single int at offset 48 assigned
        /// directly. Because of the cast, any override of CreateEmpty must return a Layout.
        /// </summary>
        protected virtual unsafe Layout CloneInstance()
        {
            Layout layout = (Layout)CreateEmpty();
            CLayoutData* pData = layout.m_pData;
            CLayoutData* pData2 = m_pData;
            Module1.CopyVisualLayoutData((CVisualLayoutData*)((byte*)pData + 24), (CVisualLayoutData*)((byte*)pData2 + 24));
            Module1.CopyResourceData((CResourceData*)pData, (CResourceData*)pData2);
            *(int*)((byte*)pData + 48) = *(int*)((byte*)pData2 + 48);
            layout._DatabaseType = _DatabaseType;
            return layout;
        }

        /// <summary>
        /// Overridable factory used by CloneInstance. The new instance's constructor chain
        /// allocates its own native record.
        /// </summary>
        protected virtual object CreateEmpty()
        {
            return new Layout();
        }

        /// <summary>
        /// Hands Module1 the part of the record that begins at byte offset 48, the same offset
        /// whose first int CloneInstance copies.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.FillLayoutVariant((LayoutVariantData*)((byte*)m_pData + 48), (NativeLists.CComVariantArray*)vData);
        }
    }

    public abstract class LayoutResourceBase : LayoutObjectBase, IResource
    {
        protected LayoutResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        /// <summary>
        /// The setter delegates to CSObjectRecord.SetTitle. The getter copies the record's
        /// null-terminated title into a new managed string on every read.
        /// </summary>
        public virtual unsafe string Title
        {
            get
            {
                return new string(m_pData->Title);
            }
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }

        public virtual unsafe int FolderId
        {
            get
            {
                return m_pData->FolderId;
            }
            set
            {
                m_pData->FolderId = value;
            }
        }

        /// <summary>
        /// No setter: the version is read from the native object header.
        /// </summary>
        public virtual unsafe int ResourceVersion
        {
            get
            {
                return m_pData->ObjectHeader.ObjectVer;
            }
        }

        public abstract ResourceType Type { get; }

        /// <summary>
        /// Gives the accessor the raw record pointer viewed as its resource part. The pointer stays
        /// owned by this object and is freed when it is disposed.
        /// </summary>
        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }

    public abstract class LayoutBase : LayoutResourceBase
    {

        /// <summary>
        /// Pins the object type to OT_LAYOUT for every subclass.
        /// </summary>
        public LayoutBase()
            : base(OBJECT_TYPE.OT_LAYOUT)
        {
        }
    }
}
