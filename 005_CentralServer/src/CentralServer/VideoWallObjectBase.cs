using System;

using VMS.Shared;


namespace CentralServer
{
    /// <summary>
    /// This class is base class for video wall server objects.
    /// </summary>
    /// <remarks>
    /// This class implements the ICSObject.
    /// </remarks>
    public abstract class VideoWallObjectBase : NativeObjectBase2, ICSObject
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
        /// Kept as the native enum and cast to CSObjectTypes on read, so the two enums must keep
        /// matching numeric values.
        /// </summary>
        public OBJECT_TYPE m_ObjectType;

        protected DatabaseType _DatabaseType;

        /// <summary>
        /// Constructor for objects.
        /// </summary>
        /// <param name="ObjectType">
        /// Server object type.
        /// </param>
        protected VideoWallObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            // New objects default to the configuration database until a caller changes it.
            _DatabaseType = DatabaseType.Configuration;
        }

        /// <summary>
        /// Clones an object.
        /// </summary>
        /// <returns>
        /// A new instance of the same type of the calling object that has the same value.
        /// </returns>
        public virtual object Clone()
        {
            return CloneInstance();
        }


        /// <summary>
        /// Clones an instance typed into video wall.
        /// </summary>
        /// <returns>
        /// A new instance of video wall object that has the same value to the calling instance.
        /// </returns>
        public virtual VideoWall CloneEx()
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
        public virtual int Id
        {
            set
            {
                unsafe
                {
                    // The object id is the 32-bit field at byte offset 8 of the native block.
                    nint nPtr = (nint)m_pData + 8;

                    *(int*)nPtr = value;
                }
            }

            get
            {
                unsafe
                {
                    nint nPtr = (nint)m_pData + 8;

                    return *(int*)nPtr;
                }
            }
        }

        /// <summary>
        /// Gets data accessor.
        /// </summary>
        /// <param name="ObjectDataAccessor">
        /// Object data accessor.
        /// </param>
        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            // Hands out the raw block, so the accessor sees later changes made through this
            // object.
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
                // Ids 1 to 100 are system objects. For example, 100 gives true, while 0, -5 and
                // 101 give false.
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
                // Upper bound, inclusive, of the system id range used by IsSystemObject.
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
                // Built from the current Id, so it changes if Id is set later.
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

        protected virtual VideoWall CloneInstance()
        {
            unsafe
            {
                // CreateEmpty supplies the target block, which is then overwritten by the native
                // copy.
                VideoWall varReturn = (VideoWall)CreateEmpty();

                // Copies the whole video wall block from this object into the new one.
                Module1.CopyVideoWallData(varReturn.m_pData, m_pData);

                // The database type lives outside the native block, so it is copied by hand.
                varReturn._DatabaseType = _DatabaseType;
                return varReturn;
            }
        }

        protected virtual object CreateEmpty()
        {
            return new VideoWall ();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // The variant data starts at byte offset 24 of the native block.
            nint nPtr = (nint)m_pData + 24;

            Module1.ApplyVideoWallVariant((VideoWallVariantData*)nPtr, (NativeLists.CComVariantArray*)vData);
        }
    }
}
