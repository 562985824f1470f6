/*
 * Wraps a natively allocated map record as a central-server object of type GEOMAP.
 * GeoMapObjectBase reads and writes the record through the m_pData pointer it inherits from
 * MapDataHandle, and on top of it exposes id, object type, the system-object test, database type,
 * cloning and serialization. GeoMapResourceBase adds the resource fields: title, folder and
 * version. GeoMapBase fixes the object type, and GeoMap reports ResourceType.GeoMap and exposes
 * the UI data string. Every property goes straight to m_pData, so an instance must not be touched
 * after Dispose has freed the record.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    public abstract class GeoMapObjectBase : MapDataHandle, ICSObject
    {
        /// <summary>
        /// Serialization and the parent lookup are both delegated to CSObjectRecord, which receives
        /// the whole object.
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
        /// Set once by the constructor. ObjectType converts it to CSObjectTypes by a plain numeric
        /// cast, so the two enums must share values.
        /// </summary>
        public OBJECT_TYPE             m_ObjectType; //object type
        protected DatabaseType         _DatabaseType;
        #region constructor
        protected GeoMapObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            // New objects start out tied to the configuration database, and CloneInstance carries
            // this value over to each copy.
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
        public virtual GeoMap CloneEx()
        {
            return (GeoMap)this.CloneInstance();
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
            // Ids 1 through 100 inclusive count as system objects, which matches
            // LastSystemObjectId. For example, id 100 gives true, while id 101, id 0 and any
            // negative id give false.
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
            // A fresh ObjectId is built on every read from the current Id and ObjectType, so it
            // reflects Id changes made up to that moment.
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
        protected virtual unsafe GeoMap CloneInstance()
        {
            // The copy gets its own native record from the GeoMap constructor. The resource part
            // is copied through CResourceData.CloneInstance, and then the background image id and
            // the UI data string are copied one by one. Other map fields, such as mapTable, are
            // not copied here.
            CMapData* pData = m_pData;
            // CreateEmpty is virtual, so whatever an override returns must be a GeoMap or a
            // subclass of it, or this cast throws InvalidCastException.
            GeoMap NewObject = (GeoMap)CreateEmpty();
            CMapData* pNewObjectData = NewObject.m_pData;

            CResourceData.CloneInstance((CResourceData*)pNewObjectData, (CResourceData*)pData);
            pNewObjectData->bkimageId = pData->bkimageId;
            NativeLists.StringRef.CloneInstance(&pNewObjectData->ui_data, &pData->ui_data);

            NewObject._DatabaseType= _DatabaseType;
            return NewObject;
        }
        protected virtual Object CreateEmpty()
        {
            return new GeoMap();
        }
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Reinterprets the incoming VARIANT pointer as a CComVariantArray and passes it to
            // CMapData.SetMapData, which fills the record's mapTable.
            CMapData.SetMapData(&m_pData->mapTable, (NativeLists.CComVariantArray*)vData);
        }
        #endregion
    }
    public abstract class GeoMapResourceBase : GeoMapObjectBase, IResource
    {
        protected GeoMapResourceBase(OBJECT_TYPE ObjectType) : base(ObjectType)
        {
        }
        public virtual unsafe String Title
        {
            get { return new string(m_pData->name); }
            // The getter copies characters from the native name buffer up to its terminating null.
            // The setter hands the record to CSObjectRecord.SetTitle, which writes the new value
            // back into the same buffer.
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }
        public virtual unsafe Int32 FolderId
        {
            set { m_pData->folder_id = (int)value; }
            get { return (int)m_pData->folder_id; }
        }
        public virtual unsafe Int32 ResourceVersion
        {
            // Read-only here; the version number is held only in the native record.
            get { return (int)m_pData->mVersion; }
        }

        /// <summary>
        /// An auto-property without a setter returns the enum's default value unless a subclass
        /// overrides it, as GeoMap does.
        /// </summary>
        public virtual ResourceType Type { get; }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            // Hands over the same record pointer, cast to CResourceData*, so the accessor works on
            // the resource view of the map record.
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }
    public abstract class GeoMapBase : GeoMapResourceBase
    {
        public GeoMapBase() : base(OBJECT_TYPE.GEOMAP)
        {
        }
    }
    public class GeoMap : GeoMapBase
    {
        public override ResourceType Type
        {
            get { return ResourceType.GeoMap; }
        }

        public unsafe String UIData
        {
            // Builds a new managed string from the native UI data on every read. There is no
            // setter, but CloneInstance does copy this field.
            get { return new string(m_pData->ui_data); }
        }
    }
}
