/*
 * Common base for plain resource objects. It ties an object type to the native CResourceData
 * buffer that DisposableBase allocates, and it exposes id, the system-object test, the database
 * kind, cloning and serialization over that buffer. ResourceBase and Resource are built on top of
 * it. Because CreateEmpty returns a Resource, cloning yields a Resource unless a subclass
 * overrides it. Members read the buffer live and must not be used after Dispose has freed it.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// Central server object
    /// </summary>
    public abstract class ResourceObjectBase : DisposableBase, ICSObject
    {
        public virtual byte[] SerializeToByteArray()
        {
            // Serialization is handed to CSObjectRecord with this object as its argument.
            return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
        }

        public virtual int GetParentResourceId()
        {
            return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
        }

        /// <summary>
        /// type of the object
        /// </summary>
        public OBJECT_TYPE m_ObjectType;

        #region constructors
        /// <summary>
        /// creates resource with given type
        /// </summary>
        /// <param name="ObjectType">type of the object</param>
        protected ResourceObjectBase(OBJECT_TYPE ObjectType)
            : base()
        {
            m_ObjectType = ObjectType;
            // The configuration database is the default until DatabaseType is changed. Clones copy
            // the current value.
            _DatabaseType = DatabaseType.Configuration;
        }
        #endregion

        #region ICSObject Members

        /// <summary>
        /// gets clone of the object
        /// </summary>
        /// <returns>clone of the current object or null</returns>
        public virtual object Clone() 
        {
            // Both Clone and CloneEx route through CloneInstance, so one override covers both.
            return CloneInstance();
        }
        /// <summary>
        /// gets clone of the object (typed version)
        /// </summary>
        /// <returns>clone of the current object or null</returns>
        public virtual Resource CloneEx() { return CloneInstance(); }


        public virtual CSObjectTypes ObjectType { get { return (CSObjectTypes) m_ObjectType; } }

        public virtual Int32 Id
        {
            get
            {
                unsafe
                {
                    return m_pData->_Id;
                }
            }
            set
            {
                unsafe
                {
                    m_pData->_Id = value;
                }
            }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }


        public virtual unsafe bool IsSystemObject
        {
            get
            {
                Int32 id = m_pData->_Id;
                // The test is 0 < id <= 100: 1 and 100 give true, while 0, -5 and 101 give false.
                return id <= 100 && id > 0;
            }
        }

        public static Int32 LastSystemObjectId { get { return 100; } }

        public virtual ObjectId ObjectId 
        {
            get 
            {
                ObjectId r = new ObjectId();
                // Builds a fresh value-type copy on each read, so editing it does not change this
                // object.
                r.Id = Id;
                r.Type = ObjectType;
                return r;
            }
        }

        protected DatabaseType _DatabaseType;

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

        #region private helper routines
        protected virtual unsafe Resource CloneInstance()
        {
            // Whatever an overriding CreateEmpty returns must be a Resource, otherwise this cast
            // throws InvalidCastException.
            Resource r = (Resource)CreateEmpty();
            // Copies the whole native record by value into the clone's own buffer, so both start
            // with equal fields in separate allocations.
            r.m_pData[0] = m_pData[0];
            r._DatabaseType = _DatabaseType;
            return r;
        }
        protected virtual object CreateEmpty()
        {
            return new Resource();
        }
        #endregion

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Reinterprets the variant as the ATL variant array type expected by the record's data
            // member.
            m_pData->m_Data.SetAsVariant((ATL.CComVariantArray*)vData);
        }

        internal unsafe CResourceData* GetNativeData()
        {
            // Returns the live buffer pointer, not a copy. The pointer stops being valid once
            // Dispose frees the buffer.
            return m_pData;
        }
    }
}
