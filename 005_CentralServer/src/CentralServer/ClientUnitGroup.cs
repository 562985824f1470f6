/*
 * Provides the client unit group object over its native record. ClientUnitGroupCore handles
 * identity, database kind, cloning and variant export; ClientUnitGroupResourceCore adds title,
 * folder and version; ClientUnitGroupBase fixes the object type; and ClientUnitGroup reports its
 * resource type. The id sits at byte 8, and the field block passed to the variant export starts at
 * byte 4.
 */
using System;
using VMS.Shared;
using NativeLists;

namespace CentralServer
{
    public abstract class ClientUnitGroupCore : DisposableBase, ICSObject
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

        protected ClientUnitGroupCore(OBJECT_TYPE ObjectType)
		{
			m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

		public virtual object Clone()
		{
			return CloneInstance();
		}

		public virtual ClientUnitGroup CloneEx()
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
        /// The id is the int at byte 8 of the record.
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
        /// Ids 1 through 100 count as system objects.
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
        /// Copies the native record into a fresh instance from CreateEmpty, then copies the managed
        /// DatabaseType, which the record does not hold.
        /// </summary>
        protected virtual ClientUnitGroup CloneInstance()
		{
			ClientUnitGroup Group = (ClientUnitGroup)CreateEmpty();

			unsafe
			{
				Module1.CopyClientUnitGroupData(Group.m_pData, m_pData);
			}

			Group._DatabaseType = _DatabaseType;

			return Group;
		}
		protected virtual object CreateEmpty()
		{
			return new ClientUnitGroup();
		}
        /// <summary>
        /// This block starts at byte 4, while the client unit and tag blocks start at byte 24.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.SetClientUnitGroupAsVariant((ClientUnitGroupFields*)((byte*)m_pData + 4), (CComVariantArray*)vData);
        }
    }

	/// <summary>
	/// Fixes the object type to ClientUnitGroup for every instance built through this class.
	/// </summary>
	public abstract class ClientUnitGroupBase : ClientUnitGroupResourceCore
	{
		public ClientUnitGroupBase() : base(OBJECT_TYPE.ClientUnitGroup)
		{
		}
	}

	/// <summary>
	/// client unit group resource
	/// </summary>
	public class ClientUnitGroup : ClientUnitGroupBase
	{
		/// <summary>
		/// A constant, so the reported type does not depend on the record's contents.
		/// </summary>
		public override ResourceType Type
		{
			get { return ResourceType.ClientUnitGroup; }
		}
	}
}
