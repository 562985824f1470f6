/*
 * Defines the managed base for user-to-folder relation records plus the concrete
 * UserFolderRelation, with every field stored in a native block owned by the native base class.
 * Id, version, user-or-group id and folder id are 32-bit integers at byte offsets 4, 8, 12 and 16.
 * Cloning creates an empty record through CreateEmpty, copies those four integers and the managed
 * database type, and returns it.
 */
using System;
using System.Runtime.InteropServices;
using NativeLists;
using VMS.Shared;

namespace CentralServer
{
    public abstract class UserFolderRelationBase : UserFolderRelationNativeBase, ICSObject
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

		protected UserFolderRelationBase(OBJECT_TYPE ObjectType)
		{
			m_ObjectType = ObjectType;
			_DatabaseType = DatabaseType.Configuration;
		}

		public virtual object Clone()
		{
			return this.CloneInstance();
		}

		public virtual UserFolderRelation CloneEx()
		{
			return this.CloneInstance();
		}

		internal unsafe void SetAsVariant(tagVARIANT* vData)
		{
			NativeModule.SetUserFolderRelationAsVariant((UserFolderRelationNative*)((IntPtr)this.m_pData + 4), (CComVariantArray*)vData);
		}

		public virtual CSObjectTypes ObjectType => (CSObjectTypes)this.m_ObjectType;

		public virtual unsafe int Id
		{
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
				// Ids 1 through 100 are system objects, in line with LastSystemObjectId: Id 0
				// yields false, 100 yields true and 101 yields false.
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

		protected virtual unsafe UserFolderRelation CloneInstance()
		{
			UserFolderRelation result = (UserFolderRelation)this.CreateEmpty();
			CUserFolderRelationData* source = this.m_pData;
			CUserFolderRelationData* target = result.m_pData;
			// Copies the integers at offsets 4, 8, 12 and 16 (Id, ObjectVersion, UserOrGroupId and
			// FolderId), one per pass. The integer at offset 0 is not copied and keeps the new
			// record's own value.
			for (int offset = 4; offset <= 16; offset += 4)
			{
				*(int*)((IntPtr)target + offset) = *(int*)((IntPtr)source + offset);
			}
			result._DatabaseType = this._DatabaseType;
			return result;
		}

		protected virtual object CreateEmpty()
		{
			return new UserFolderRelation();
		}
	}

    public abstract class VersionedUserFolderRelationBase : UserFolderRelationBase
    {
		protected VersionedUserFolderRelationBase(OBJECT_TYPE ObjectType)
			: base(ObjectType)
		{
		}

		public virtual unsafe int ObjectVersion => *(int*)((IntPtr)m_pData + 8);
    }

	public partial class UserFolderRelation : VersionedUserFolderRelationBase
    {
		/// <summary>
		/// Tags the record with the UserFolderRelation object type, which ObjectType and ObjectId
		/// then report.
		/// </summary>
		public UserFolderRelation()
			: base((OBJECT_TYPE)CSObjectTypes.UserFolderRelation)
		{
		}

		public unsafe int UserOrGroupId
		{
			// Reads and writes the integer at byte offset 12, which CloneInstance copies along
			// with the others.
			get => *(int*)((void*)((IntPtr)this.m_pData + 12));
			set => *(int*)((void*)((IntPtr)this.m_pData + 12)) = value;
		}

		public unsafe int FolderId
		{
			get => *(int*)((void*)((IntPtr)this.m_pData + 16));
			set => *(int*)((void*)((IntPtr)this.m_pData + 16)) = value;
		}
	}
}
