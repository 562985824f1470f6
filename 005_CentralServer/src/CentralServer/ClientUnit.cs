/*
 * Builds the client unit object as layers over one native record in m_pData. ClientUnitCore
 * provides identity, database kind, cloning and variant export; ClientUnitResourceCore adds the
 * resource fields; ClientUnitBase fixes the object type; and ClientUnit exposes the unit's own
 * settings. Each property reads or writes a fixed byte offset in that record: version at 4, id at
 * 8, title at 16, folder at 20, variant field block from 24, unit type at 28 and configuration at
 * 32.
 */
using System;
using VMS.Shared;
using NativeLists;

namespace CentralServer
{
    public abstract class ClientUnitCore : ClientUnitNative, ICSObject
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
		/// Set by the constructor; ClientUnitBase always passes OBJECT_TYPE.ClientUnit.
		/// </summary>
		public OBJECT_TYPE m_ObjectType;
        protected DatabaseType _DatabaseType;

        protected ClientUnitCore(OBJECT_TYPE ObjectType)
		{
			m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

		public virtual object Clone()
		{
			return CloneInstance();
		}

		public virtual ClientUnit CloneEx()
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
        /// Here the id sits at byte 8, not at 4 as in the storage directory record; byte 4 holds
        /// the resource version.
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
        /// Ids 1 through 100 inclusive are system objects; 0 and 101 are not.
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
        /// Fills a fresh instance from CreateEmpty with a native copy of the record, then copies
        /// the managed DatabaseType, which lies outside the record.
        /// </summary>
        protected virtual ClientUnit CloneInstance()
		{
			ClientUnit Unit = (ClientUnit)CreateEmpty();

			unsafe
			{
				Module1.CopyClientUnitData(Unit.m_pData, m_pData);
			}

			Unit._DatabaseType = _DatabaseType;

			return Unit;
		}
		protected virtual object CreateEmpty()
		{
			return new ClientUnit();
		}
        /// <summary>
        /// The field block handed to Module1 for the variant starts at byte 24 of the record.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.SetClientUnitAsVariant((ClientUnitFields*)((byte*)m_pData + 24), (CComVariantArray*)vData);
        }
    }

	public abstract class ClientUnitResourceCore : ClientUnitCore, IResource
	{
		protected ClientUnitResourceCore(OBJECT_TYPE ObjectType) : base(ObjectType)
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
			// The title is a string pointer in the record, and the setter goes through
			// CSObjectRecord.SetTitle instead of writing it directly.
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
		/// Read-only; no code shown here changes the version at byte 4.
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

	public abstract class ClientUnitBase : ClientUnitResourceCore
	{
		public ClientUnitBase() : base(OBJECT_TYPE.ClientUnit)
		{
		}
	}

	public class ClientUnit : ClientUnitBase
	{
		public unsafe ClientUnitType UnitType
		{ 
			get
			{
				unsafe
				{
					// The int at byte 28 is cast without a range check, so a value with no name in
					// ClientUnitType comes through as it is.
					return (ClientUnitType)(*(int*)((byte*)m_pData + 28));
				}
			}
			set
			{
				unsafe
				{
					*(int*)((byte*)m_pData + 28) = (int)(value);
                }
            }
		}
		public unsafe string Configuration
		{
			get
			{
				unsafe
				{
					// Read-only copy of the string at byte 32.
					return new string(*(char**)((byte*)m_pData + 32));
				}
			}
		}
	}
}
