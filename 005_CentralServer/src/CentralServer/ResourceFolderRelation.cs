/*
 * Defines the managed base for resource-to-folder relation records, whose fields live in a native
 * block owned by the native base class. Accessors read and write 32-bit integers at fixed byte
 * offsets in that block. Cloning creates a record through CreateEmpty and copies the native data
 * into it, with the database type as the only managed state carried across. The versioned subclass
 * adds a read-only version field from the same block.
 */
using System;
using System.Runtime.InteropServices;
using NativeLists;
using VMS.Shared;

namespace CentralServer
{
	public abstract class ResourceFolderRelationBase : ResourceFolderRelationNativeBase, ICSObject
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

		protected ResourceFolderRelationBase(OBJECT_TYPE ObjectType)
		{
			m_ObjectType = ObjectType;
			// New records default to the configuration database; CloneInstance carries over
			// whatever value is set later.
			_DatabaseType = DatabaseType.Configuration;
		}

		public virtual object Clone()
		{
			return this.CloneInstance();
		}

		public virtual ResourceFolderRelation CloneEx()
		{
			return this.CloneInstance();
		}

		internal unsafe void SetAsVariant(tagVARIANT* vData)
		{
			NativeModule.SetResourceFolderRelationAsVariant((ResourceFolderRelationNative*)((IntPtr)this.m_pData + 4), (CComVariantArray*)vData);
		}

		public virtual CSObjectTypes ObjectType => (CSObjectTypes)this.m_ObjectType;


		public virtual unsafe int Id
		{
			// Id is the integer at byte offset 4 of the native block, the same address
			// SetAsVariant passes on and IsSystemObject tests.
			get => *(int*)((void*)((IntPtr)this.m_pData + 4));
			set => *(int*)((void*)((IntPtr)this.m_pData + 4)) = value;
		}

		public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
		{
			ObjectDataAccessor.SetDataPtr((IObjectData*)this.m_pData);
		}

		public virtual unsafe bool IsSystemObject
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				int result;
				// Ids 1 through 100 count as system objects, matching LastSystemObjectId: an Id of
				// 0 gives false, 100 gives true and 101 gives false.
				if (*(int*)((IntPtr)this.m_pData + 4) is > 0 and <= 100)
				{
					result = 1;
				}
				else
				{
					result = 0;
				}

				return (byte)result != 0;
			}
		}

		public static int LastSystemObjectId => 100;

		public virtual ObjectId ObjectId
		{
			get
			{
				ObjectId result = default(ObjectId);
				int id = this.Id;
				CSObjectTypes type = this.ObjectType;
				result.Type = type;
				result.Id = id;
				return result;
			}
		}

		public virtual DatabaseType DatabaseType
		{
			get => _DatabaseType;
			set => _DatabaseType = value;
		}

		protected virtual unsafe ResourceFolderRelation CloneInstance()
		{
			// CreateEmpty must return a ResourceFolderRelation or this cast throws
			// InvalidCastException, and any override has to keep that.
			ResourceFolderRelation result = (ResourceFolderRelation)this.CreateEmpty();
			NativeModule.CopyResourceFolderRelationData(result.m_pData, this.m_pData);
			result._DatabaseType = this._DatabaseType;
			return result;
		}

		protected virtual object CreateEmpty()
		{
			return new ResourceFolderRelation();
		}
	}

    public abstract class VersionedResourceFolderRelationBase : ResourceFolderRelationBase
    {
		protected VersionedResourceFolderRelationBase(OBJECT_TYPE ObjectType)
			: base(ObjectType)
		{
		}

		public virtual unsafe int ObjectVersion => *(int*)((IntPtr)m_pData + 8);
    }
}
