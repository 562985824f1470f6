/*
 * Wraps a native map item record as a central-server object. MapItemObjectBase inherits m_pData
 * from MapItemDataHandle and provides the id, object type, system-object check, database type,
 * cloning, serialization and variant loading. MapItem sets its object type from
 * CSObjectTypes.MapItem and maps plain properties onto the record: the owning resource, the item
 * type, the tracking flag, the UI data and two linked resource ids. Unlike the map and group
 * classes, a map item is not an IResource and has no title, folder or version. Every property
 * dereferences m_pData, so the item is unusable after Dispose.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    public abstract class MapItemObjectBase : MapItemDataHandle, ICSObject
    {
        /// <summary>
        /// CSObjectRecord performs both serialization and the parent-resource lookup for this
        /// object.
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
        /// Holds the value passed in by MapItem's constructor. ObjectType casts it back to
        /// CSObjectTypes.
        /// </summary>
        public OBJECT_TYPE             m_ObjectType; //object type
        protected DatabaseType         _DatabaseType;
        #region constructor
        protected MapItemObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            // Defaults to the configuration database, and clones copy it.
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
        public virtual MapItem CloneEx()
        {
            return (MapItem)this.CloneInstance();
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
            // Ids 1 to 100 inclusive are system objects, in line with LastSystemObjectId. For
            // example, 100 gives true and 101 gives false.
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
            // Recomputed from Id and ObjectType on each read.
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
        protected virtual unsafe MapItem CloneInstance()
        {
            // The whole record is copied by Module1.CopyMapItemData into the fresh record that the
            // new MapItem allocated. The cast requires CreateEmpty to return a MapItem or a
            // subclass of it.
            MapItem NewObject = (MapItem)CreateEmpty();
            Module1.CopyMapItemData(NewObject.m_pData, m_pData);
            NewObject._DatabaseType= _DatabaseType;
            return NewObject;
        }
        protected virtual Object CreateEmpty()
        {
            return new MapItem();
        }
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // The VARIANT is reinterpreted as a CComVariantArray and handed to
            // CMapItemData.SetMapItemData, which fills the record's mapItem part.
            CMapItemData.SetMapItemData(&m_pData->mapItem, (NativeLists.CComVariantArray*)vData);
        }
        #endregion
    }
    public partial class MapItem : MapItemObjectBase
    {
        /// <summary>
        /// Converts CSObjectTypes.MapItem to OBJECT_TYPE by a numeric cast, so ObjectType later
        /// casts it back to the same value.
        /// </summary>
        public MapItem()
            : base((OBJECT_TYPE)CSObjectTypes.MapItem)
        {
        }

        public unsafe int ResourceId
        {
            set
            {
                m_pData->resourceId = value;
            }
            get
            {
                return m_pData->resourceId;
            }
        }
        public unsafe Int32 Type
        {
            set
            {
                m_pData->type = value;
            }
            get
            {
                return m_pData->type;
            }
        }
        public unsafe Boolean Trackable
        {
            set
            {
                // The flag is stored as an int: false becomes 0 and true becomes 1.
                int nValue;
                if (value == false)
                    nValue = 0;
                else
                    nValue = 1;
                m_pData->trackable = nValue;
            }
            get
            {
                // Any nonzero stored value reads as true. For example, a record holding 2 still
                // reports Trackable as true.
                if (m_pData->trackable == 0)
                    return false;
                else
                    return true;
            }
        }
        public unsafe String UIData
        {
            // Creates a new managed string from the native UI data on every read. There is no
            // setter.
            get { return new string(m_pData->ui_data); }
        }
        public unsafe int LinkedResourceId
        {
            set
            {
                m_pData->linkedResourceId = value;
            }
            get
            {
                return m_pData->linkedResourceId;
            }
        }
        public unsafe int LinkedResourceId2
        {
            set
            {
                m_pData->linkedResourceId2 = value;
            }
            get
            {
                return m_pData->linkedResourceId2;
            }
        }
    }
}
