/*
 * Wraps a natively allocated map record as a central-server object of type DGMAP. MapObjectBase
 * works on the m_pData record inherited from MapDataHandle. It supplies the id, the object type,
 * the system-object check, the database type, cloning and serialization. MapResourceBase layers
 * the title, folder and version resource fields on top of that. MapBase fixes the object type, and
 * Map reports ResourceType.Map and exposes its UI data string. All state lives in the native
 * record, so nothing may be read or written after Dispose releases it.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    public abstract class MapObjectBase : MapDataHandle, ICSObject
    {
        /// <summary>
        /// Both serialization and the parent-resource lookup go through CSObjectRecord, which
        /// receives this object.
        /// </summary>
        public virtual byte[] SerializeToByteArray()
        {
            return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
        }

        public virtual int GetParentResourceId()
        {
            return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
        }

        /// <summary>
        /// Assigned only in the constructor. ObjectType turns it into CSObjectTypes by a numeric
        /// cast, so the values of the two enums must line up.
        /// </summary>
        public OBJECT_TYPE             m_ObjectType; //object type
        protected DatabaseType         _DatabaseType;
        #region constructor
        protected MapObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            // Defaults to the configuration database. Callers change it before saving, and clones
            // inherit it.
            _DatabaseType = DatabaseType.Configuration;
        }
        #endregion
        #region public interface implementation
        //ICloneable
        /// <summary>
        /// ICloneable implementation
        /// </summary>
        /// <returns>new instance</returns>
        public virtual Object Clone()
        {
            return this.CloneInstance();
        }
        /// <summary>
        /// ICloneable implementation
        /// </summary>
        /// <returns>new instance</returns>
        public virtual Map CloneEx()
        {
            return (Map)this.CloneInstance();
        }
        //CSObject
        /// <summary>
        /// CSObject implementation
        /// </summary>
        public virtual CSObjectTypes ObjectType
        {
            get { return (CSObjectTypes)m_ObjectType; }
        }
        /// <summary>
        /// CSObject implementation
        /// </summary>
        public virtual unsafe Int32 Id
        {
            set { m_pData->id = (int)value; }
            get { return (int)m_pData->id; }
        }
        /// <summary>
        /// CSObject implementation
        /// </summary>
        /// <param name="ObjectDataAccessor">accesses to interior data</param>
        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }
        /// <summary>
        /// CSObject implementation
        /// </summary>
        public virtual unsafe Boolean IsSystemObject
        {
            // Only ids in the range 1 to 100 count as system objects, the same bound
            // LastSystemObjectId reports. For example, id 1 and id 100 are system objects, but 0,
            // 101 and negatives are not.
            get { return (m_pData->id <= 100) && (m_pData->id > 0); }
        }
        /// <summary>
        /// the id of last system object prepared in the server.
        /// </summary>
        static public int LastSystemObjectId
        {
            get { return 100; }
        }
        /// <summary>
        /// CSObject implementation
        /// </summary>
        public virtual ObjectId ObjectId
        {
            // Constructed anew on each access from Id and ObjectType, so it always matches the
            // current record.
            get { return new ObjectId { Id = Id, Type = ObjectType }; }
        }
        /// <summary>
        /// CSObject implementation, if this object is initialized form object instace from server,
        /// this proptery indicate database type at that time.
        /// Specify database type before saving a object.
        /// </summary>
        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }
        #endregion
        #region protected interface implementation
        //clone instance
        protected virtual unsafe Map CloneInstance()
        {
            // The new Map allocates its own native record. CResourceData.CloneInstance copies the
            // shared resource fields, and then bkimageId and ui_data are copied explicitly.
            // Remaining map fields such as mapTable are left as the new record has them.
            CMapData* pData = m_pData;
            // The cast depends on CreateEmpty returning a Map or a subclass of it; any other type
            // throws InvalidCastException.
            Map NewObject = (Map)CreateEmpty();
            CMapData* pNewObjectData = NewObject.m_pData;

            CResourceData.CloneInstance((CResourceData*)pNewObjectData, (CResourceData*)pData);
            pNewObjectData->bkimageId = pData->bkimageId;
            NativeLists.StringRef.CloneInstance(&pNewObjectData->ui_data, &pData->ui_data);

            NewObject._DatabaseType= _DatabaseType;
            return NewObject;
        }
        protected virtual Object CreateEmpty()
        {
            return new Map();
        }
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // The VARIANT is treated as a CComVariantArray and given to CMapData.SetMapData, which
            // writes into the record's mapTable.
            CMapData.SetMapData(&m_pData->mapTable, (NativeLists.CComVariantArray*)vData);
        }
        #endregion
    }
    public abstract class MapResourceBase : MapObjectBase, IResource
    {
        protected MapResourceBase(OBJECT_TYPE ObjectType) : base(ObjectType)
        {
        }
        public virtual unsafe String Title
        {
            get { return new string(m_pData->name); }
            // Reading copies the null-terminated native name into a new string. Writing delegates
            // to CSObjectRecord.SetTitle, which stores the new title in the record.
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }
        public virtual unsafe Int32 FolderId
        {
            set { m_pData->folder_id = (int)value; }
            get { return (int)m_pData->folder_id; }
        }
        public virtual unsafe Int32 ResourceVersion
        {
            // No setter exists at this level; the value comes straight from the native record.
            get { return (int)m_pData->mVersion; }
        }

        /// <summary>
        /// Without an override, this get-only auto-property yields the default ResourceType value.
        /// Map overrides it.
        /// </summary>
        public virtual ResourceType Type { get; }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            // Passes the record pointer, cast to CResourceData*, so the accessor sees the map
            // through its resource fields.
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }
    public abstract class MapBase : MapResourceBase
    {
        public MapBase() : base(OBJECT_TYPE.DGMAP)
        {
        }
    }
    public class Map : MapBase
    {
        public override ResourceType Type
        {
            get { return ResourceType.Map; }
        }

        public unsafe String UIData
        {
            // Converts the native UI data into a new managed string on every call. The property is
            // read-only here, and CloneInstance copies the field.
            get { return new string(m_pData->ui_data); }
        }
    }
}
