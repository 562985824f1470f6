using System;

using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// This class is base class for user button server objects.
    /// </summary>
    public abstract class UserButtonObjectBase : DisposableBase, ICSObject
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
        /// Constructor for objects.
        /// </summary>
        protected UserButtonObjectBase(OBJECT_TYPE ObjectType)
        {
            // Stored here and cast to CSObjectTypes on read, so both enums must keep matching
            // values.
            m_ObjectType = ObjectType;
            // New objects default to the configuration database.
            _DatabaseType = DatabaseType.Configuration;
        }

        /// <summary>
        /// Clones an object.
        /// </summary>
        public virtual object Clone()
        {
            return CloneInstance();
        }

        /// <summary>
        /// Clones an instance typed into user button.
        /// </summary>
        public virtual UserButton CloneEx()
        {
            return CloneInstance();
        }

        /// <summary>
        /// Object type property.
        /// </summary>
        public virtual CSObjectTypes ObjectType
        {
            get { return (CSObjectTypes)m_ObjectType; }
        }

        /// <summary>
        /// Object's Id property.
        /// </summary>
        public virtual unsafe int Id
        {
            set
            {
                // The id is the 32-bit field at byte offset 8 of the native block.
                nint nPtr = (nint)m_pData + 8;

                *(int*)nPtr = value;
            }

            get
            {
                nint nPtr = (nint)m_pData + 8;

                return *(int*)nPtr;
            }
        }

        /// <summary>
        /// Gets data accessor.
        /// </summary>
        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }

        /// <summary>
        /// Tells if this object is defined and owned by the system.
        /// </summary>
        public virtual unsafe bool IsSystemObject
        {
            get
            {
                nint nPtr = (nint)m_pData + 8;

                int nId = *(int*)nPtr;
                // Ids 1 to 100 count as system objects. For example, 1 gives true, while 0 and 101
                // give false.
                return (nId <= LastSystemObjectId && nId > 0) ? true : false;
            }
        }

        /// <summary>
        /// Gets the id value of the last system object.
        /// </summary>
        public static int LastSystemObjectId
        {
            get
            {
                // Inclusive upper bound of the system id range.
                return 100;
            }
        }

        /// <summary>
        /// Get the ObjectId.
        /// </summary>
        public virtual ObjectId ObjectId
        {
            get
            {
                // Built from the current Id and ObjectType at the time of the call.
                ObjectId objId = default(ObjectId);
                int nId = this.Id;
                CSObjectTypes type = this.ObjectType;

                objId.Type = type;
                objId.Id = nId;

                return objId;
            }
        }

        /// <summary>
        /// Get the DatabaseType.
        /// </summary>
        public virtual DatabaseType DatabaseType
        {
            get
            {
                return _DatabaseType;
            }
            set
            {
                this._DatabaseType = value;
            }
        }

        protected virtual unsafe UserButton CloneInstance()
        {
            // The new instance's block is overwritten by the copy below.
            UserButton varReturn = (UserButton)CreateEmpty();

            // Uses the generic object copy rather than a type-specific one.
            Module1.CopyObjectData(varReturn.m_pData, m_pData);

            // The database type is not part of the native block, so it is copied separately.
            varReturn._DatabaseType = _DatabaseType;
            return varReturn;
        }

        protected virtual object CreateEmpty()
        {
            return new UserButton();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // The group variant fields start at byte offset 4, not 24 as for video walls.
            nint nPtr = (nint)m_pData + 4;

            Module1.ApplyClientUnitGroupVariant((ClientUnitGroupFields*)nPtr, (NativeLists.CComVariantArray*)vData);
        }
    }

    /// <summary>
    /// This class is a base class for user button resources.
    /// </summary>
    public abstract class UserButtonResourceBase : UserButtonObjectBase, IResource
    {
        /// <summary>
        /// Constructor for resources.
        /// </summary>
        protected UserButtonResourceBase(OBJECT_TYPE ObjectType) :
            base(ObjectType)
        {
        }

        #region IResource Members

        /// <summary>
        /// Resource's Title property.
        /// </summary>
        public virtual unsafe string Title
        {
            get
            {
                // Offset 16 holds a 32-bit pointer to a null-terminated UTF-16 title. Each read
                // allocates a new string.
                nint nPtr = (nint)m_pData + 16;

                return new string((char*)*(int*)nPtr);
            }
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }

        /// <summary>
        /// Resource's FolderId property.
        /// </summary>
        public virtual unsafe int FolderId
        {
            set
            {
                // The folder id is the 32-bit field at byte offset 20.
                nint nPtr = (nint)m_pData + 20;

                *(int*)nPtr = value;
            }

            get
            {
                nint nPtr = (nint)m_pData + 20;

                return *(int*)nPtr;
            }
        }

        /// <summary>
        /// Resource's ResourceVersion property.
        /// </summary>
        public virtual unsafe int ResourceVersion
        {
            get
            {
                // The version is read-only here and sits at byte offset 4.
                nint nPtr = (nint)m_pData + 4;

                return *(int*)nPtr;
            }
        }

        /// <summary>
        /// Resource's Type property.
        /// </summary>
        public virtual ResourceType Type
        {
            get;
        }

        /// <summary>
        /// Gets data accessor.
        /// </summary>
        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            // Passes the raw block without a cast.
            DataAccessor.SetDataPtr(m_pData);
        }

        #endregion // IResource Members
    }

    /// <summary>
    /// Base class of the user button resource.
    /// </summary>
    public abstract class UserButtonBase : UserButtonResourceBase
    {
        /// <summary>
        /// Fixes the object type to UserButton.
        /// </summary>
        public UserButtonBase() :
            base(OBJECT_TYPE.UserButton)
        {
        }
    }

    /// <summary>
    /// user button resource
    /// </summary>
    public class UserButton : UserButtonBase
    {
        public override ResourceType Type
        {
            get { return ResourceType.UserButton; }
        }
    }
}
