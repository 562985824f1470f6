/*
 * Exposes a layout template record, allocated and freed by UnmanagedLayoutTemplateHolder, through
 * ICSObject and IResource. Apart from the managed DatabaseType tag, every property is a direct
 * view of the native record through m_pData, so a read reflects the latest write at once. The
 * chain has three layers: object identity and cloning, then resource fields, then
 * LayoutTemplateBase fixing the object type to OT_LAYOUT_TEMPLATE. Cloning and variant filling
 * address the record at the same byte offsets, 24 and 48, that the layout classes use.
 */
using System;
using System.Runtime.InteropServices;

namespace CentralServer
{
    public abstract class LayoutTemplateObjectBase : VMS.Shared.UnmanagedLayoutTemplateHolder, ICSObject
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
        /// Recorded for ObjectType, which exposes it cast to CSObjectTypes.
        /// </summary>
        public OBJECT_TYPE m_ObjectType;

        protected DatabaseType _DatabaseType;

        protected LayoutTemplateObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        /// <summary>
        /// Returns the same clone as CloneEx, typed as object.
        /// </summary>
        public virtual object Clone()
        {
            return CloneInstance();
        }

        public virtual LayoutTemplate CloneEx()
        {
            return CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get { return (CSObjectTypes)m_ObjectType; }
        }

        /// <summary>
        /// The setter writes into the native header, so it changes what ObjectId produces
        /// afterwards.
        /// </summary>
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
        /// Any id from 1 to 100 is a system id. For example, 57 is one, while 0, -3 and 101 are
        /// not.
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
        /// The empty template from CreateEmpty must be a LayoutTemplate, or the cast throws. Its
        /// native record then receives, in this order, the visual layout block from offset 24, the
        /// resource fields, and the int at offset 48. Last, the managed DatabaseType is copied,
        /// because no native copy touches it.
        /// </summary>
        protected virtual unsafe LayoutTemplate CloneInstance()
        {
            LayoutTemplate layoutTemplate = (LayoutTemplate)CreateEmpty();
            CLayoutTemplateData* pData = layoutTemplate.m_pData;
            CLayoutTemplateData* pData2 = m_pData;
            Module1.CopyVisualLayoutData((CVisualLayoutData*)((byte*)pData + 24), (CVisualLayoutData*)((byte*)pData2 + 24));
            Module1.CopyResourceData((CResourceData*)pData, (CResourceData*)pData2);
            *(int*)((byte*)pData + 48) = *(int*)((byte*)pData2 + 48);
            layoutTemplate._DatabaseType = _DatabaseType;
            return layoutTemplate;
        }

        protected virtual object CreateEmpty()
        {
            return new LayoutTemplate();
        }

        /// <summary>
        /// Fills the variant array from the record region at offset 48, using the same routine as
        /// the layout classes.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.FillLayoutVariant((LayoutVariantData*)((byte*)m_pData + 48), (NativeLists.CComVariantArray*)vData);
        }
    }

    public abstract class LayoutTemplateResourceBase : LayoutTemplateObjectBase, IResource
    {
        protected LayoutTemplateResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        /// <summary>
        /// Reads build a new string from the null-terminated title each time. Writes go to the
        /// native record through CSObjectRecord.SetTitle.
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
        /// Version is exposed read-only from the object header.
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
        /// Hands out the record pointer without transferring ownership. It becomes invalid after
        /// Dispose frees the record.
        /// </summary>
        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }

    public abstract class LayoutTemplateBase : LayoutTemplateResourceBase
    {

        /// <summary>
        /// Every layout template reports OT_LAYOUT_TEMPLATE as its object type.
        /// </summary>
        public LayoutTemplateBase()
            : base(OBJECT_TYPE.OT_LAYOUT_TEMPLATE)
        {
        }
    }
}
