/*
 * Wraps an LDAP user group record held in native memory. DisposableBase allocates the
 * CResourceData buffer, and every property reads or writes that buffer directly instead of keeping
 * managed copies. UserGroupLdapObjectBase provides id, cloning, serialization and the database
 * kind. UserGroupLdapResourceBase adds title, folder and version. UserGroupLdapResource pins the
 * object type to OBJECT_USER_GROUP_LDAP. Using any member after Dispose is not allowed, because
 * the buffer has been freed and m_pData is null.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// base class for LDAP user group objects
    /// </summary>
    public abstract class UserGroupLdapObjectBase : DisposableBase, ICSObject 
    {
        public virtual byte[] SerializeToByteArray()
        {
            // Serialization is carried out by CSObjectRecord on this wrapper.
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
        protected UserGroupLdapObjectBase(OBJECT_TYPE ObjectType)
            : base()
        {
            m_ObjectType = ObjectType;
            // These groups start in the configuration database, and cloning preserves any later
            // change to this value.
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
            // Produces a UserGroupLdap with its own buffer, filled with a copy of this record.
            return CloneInstance();
        }
        /// <summary>
        /// gets clone of the object (typed version)
        /// </summary>
        /// <returns>clone of the current object or null</returns>
        public virtual UserGroupLdap CloneEx() { return CloneInstance(); }

        /// <summary>
        /// gets type of the object
        /// </summary>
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
            ObjectDataAccessor.SetDataPtr((IObjectData *)m_pData);
        }


        public virtual unsafe bool IsSystemObject
        {
            get
            {
                Int32 id = m_pData->_Id;
                // The accepted range is 1 to 100 inclusive: 100 gives true, while 0 and 101 give
                // false.
                return id <= 100 && id > 0;
            }
        }

        /// <summary>
        /// This is the same upper bound of 100 that IsSystemObject tests.
        /// </summary>
        public static Int32 LastSystemObjectId { get { return 100; } }

        public virtual ObjectId ObjectId 
        {
            get 
            {
                // Built anew on each read, so the struct reflects the id at that moment.
                ObjectId r = new ObjectId();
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
        protected virtual unsafe UserGroupLdap CloneInstance()
        {
            // Any override of CreateEmpty must return a UserGroupLdap or a subclass of it,
            // otherwise this cast throws InvalidCastException.
            UserGroupLdap r = (UserGroupLdap)CreateEmpty();
            // The whole native record is copied by value into the clone's own buffer.
            r.m_pData[0] = m_pData[0];
            r._DatabaseType = _DatabaseType;
            return r;
        }
        protected virtual object CreateEmpty()
        {
            return new UserGroupLdap();
        }
        #endregion

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Passes the variant on as an ATL variant array to the record's data member.
            m_pData->m_Data.SetAsVariant((ATL.CComVariantArray*)vData);
        }
    }

    /// <summary>
    /// base class for objects in tree
    /// </summary>
    public abstract class UserGroupLdapResourceBase : UserGroupLdapObjectBase, IResource
    {
        protected UserGroupLdapResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        #region ICSResource Members

        public virtual string Title
        {
            get
            {
                unsafe
                {
                    // The title is the native name up to its first null character.
                    return new string(m_pData->_ResourceName);
                }
            }
            // New titles are stored through CSObjectRecord.SetTitle with the raw record pointer.
            set { unsafe { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); } }
        }

        public virtual Int32 FolderId
        {
            get
            {
                unsafe
                {
                    return m_pData->_FolderId;
                }
            }
            // Moving the group only rewrites the folder id held in the native record.
            set
            {
                unsafe
                {
                    m_pData->_FolderId = value;
                }
            }
        }

        public virtual Int32 ResourceVersion
        {
            get
            {
                unsafe
                {
                    return m_pData->_ResourceVersion;
                }
            }
        }

        /// <summary>
        /// This get-only auto property gives the default ResourceType value unless a subclass
        /// overrides it.
        /// </summary>
        public virtual ResourceType Type    {   get;    }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            // The accessor gets the live record pointer, so its writes land in this object.
            DataAccessor.SetDataPtr(m_pData);
        }
        #endregion
    }

    /// <summary>
    /// LDAP user group resource
    /// </summary>
    public abstract class UserGroupLdapResource : UserGroupLdapResourceBase
    {
        public UserGroupLdapResource()
            : base(OBJECT_TYPE.OBJECT_USER_GROUP_LDAP)
        {
        }
    }

    /// <summary>
    /// LDAP user group resource
    /// </summary>
    public class UserGroupLdap : UserGroupLdapResource
    {
        /// <summary>
        /// Reports UserGroupLdap as the resource type in place of the base class default.
        /// </summary>
        public override ResourceType Type
        {
            get { return ResourceType.UserGroupLdap; }
        }
    }
}
