/*
 * Builds the tag object in the same layered way as client units, over the native record in
 * m_pData. TagCore provides identity, database kind, cloning and variant export; TagResourceCore
 * adds title, folder and version; TagBase fixes the object type; and Tag adds colour, an
 * identifier string and flags. Offsets in the record: version at 4, id at 8, title at 16, folder
 * at 20, variant field block from 24, colour at 28, identifier string at 32 and flags at 36.
 */
using System;
using System.Runtime.InteropServices;
using VMS.Shared;
using NativeLists;

namespace CentralServer
{
    public abstract class TagCore : TagNative, ICSObject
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
		/// Set by the constructor; TagBase always passes OBJECT_TYPE.Tag.
		/// </summary>
		public OBJECT_TYPE m_ObjectType;
        protected DatabaseType _DatabaseType;

        protected TagCore(OBJECT_TYPE ObjectType)
		{
			m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

		public virtual object Clone()
		{
			return CloneInstance();
		}

		public virtual Tag CloneEx()
		{
			return CloneInstance();
		}

		public virtual CSObjectTypes ObjectType
		{
			get
			{
				return (CSObjectTypes)m_ObjectType;
			}
		}
        /// <summary>
        /// The id is the int at byte 8.
        /// </summary>
        public virtual int Id
		{
			get
			{
				unsafe
				{
					return *(int*)((byte*)m_pData + 8);
				}
			}
			set
			{
				unsafe
				{
					*(int*)((byte*)m_pData + 8) = value;
				}
			}
		}
		public virtual void AccessToData(IObjectDataAccessor ObjectDataAccessor)
		{
			unsafe
			{
				ObjectDataAccessor.SetDataPtr((IObjectData*)(m_pData));
			}
		}
        /// <summary>
        /// Ids 1 through 100 are system objects; 0 and 101 are not.
        /// </summary>
        public virtual bool IsSystemObject
		{
			get
			{
				unsafe
				{
					int nId = *(int*)((byte*)m_pData + 8);
					return nId <= LastSystemObjectId && nId > 0;
				}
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
                ObjectId obj = new ObjectId();

                int nId = Id;
                CSObjectTypes ObjectType = this.ObjectType;

                obj.Type = ObjectType;
                obj.Id = nId;

                return obj;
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
        /// Native copy into a fresh instance from CreateEmpty, followed by the managed
        /// DatabaseType, which the record does not hold.
        /// </summary>
        protected virtual Tag CloneInstance()
		{
			Tag NewTag = (Tag)CreateEmpty();

			unsafe
			{
				Module1.CopyTagData(NewTag.m_pData, m_pData);
			}

			NewTag._DatabaseType = _DatabaseType;

			return NewTag;
		}
		protected virtual object CreateEmpty()
		{
			return new Tag();
		}
        /// <summary>
        /// The field block passed to Module1 starts at byte 24.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.SetTagAsVariant((TagFields*)((byte*)m_pData + 24), (CComVariantArray*)vData);
        }
    }

	public abstract class TagResourceCore : TagCore, IResource
	{
		protected TagResourceCore(OBJECT_TYPE ObjectType) : base(ObjectType)
		{
		}

		public virtual string Title
		{
			get
			{
				unsafe
				{
					return new string(*(char**)((byte*)m_pData + 16));
				}
			}
			// The setter goes through CSObjectRecord.SetTitle with the record pointer rather than
			// writing the string pointer directly.
			set { unsafe { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); } }
		}
		public virtual int FolderId
		{
			get
			{
				unsafe
				{
					return *(int*)((byte*)m_pData + 20);
				}
			}
			set
			{
				unsafe
				{
					*(int*)((byte*)m_pData + 20) = value;
				}
			}
		}
		/// <summary>
		/// Read-only version number at byte 4.
		/// </summary>
		public virtual int ResourceVersion
		{
			get
			{
				unsafe
				{
					return *(int*)((byte*)m_pData + 4);
				}
			}
		}
        public virtual ResourceType Type { get; }
		public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
		{
			unsafe
			{
				DataAccessor.SetDataPtr((CResourceData*)m_pData);
			}
		}
	}

	public abstract class TagBase : TagResourceCore
	{
		public TagBase() : base(OBJECT_TYPE.Tag)
		{
		}
	}

	public class Tag : TagBase
	{
		/// <summary>
		/// Returns text copied from the string at byte 32, not a System.Guid, and has no setter.
		/// </summary>
		public string Guid
		{
			get
			{
				unsafe
				{
					return new string(*(char**)((byte*)m_pData + 32));
				}
			}
		}
		/// <summary>
		/// The int at byte 28 is stored and returned unchanged.
		/// </summary>
		public int ArgbColor
		{
			get
			{
				unsafe
				{
					return *(int*)((byte*)m_pData + 28);
				}
			}
			set
			{
				unsafe
				{
					*(int*)((byte*)m_pData + 28) = value;
				}
			}
		}
		/// <summary>
		/// Cast to and from the int at byte 36 without checks, so any bit combination passes
		/// through unchanged.
		/// </summary>
		public TagFlags Flags
		{ 
			get
			{
				unsafe
				{
					return (TagFlags)(*(int*)((byte*)m_pData + 36));
				}
			}
			set
			{
				unsafe
				{
					*(int*)((byte*)m_pData + 36) = (int)value;
				}
			}
		}
	}
}
