/*
 * Adds the resource fields of a client unit group on top of its core object: the title string at
 * byte 16, the folder id at 20 and the read-only version at 4, all in the same native record.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
	public abstract class ClientUnitGroupResourceCore : ClientUnitGroupCore, IResource
	{
		protected ClientUnitGroupResourceCore(OBJECT_TYPE ObjectType) : base(ObjectType)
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
			// The title is written through CSObjectRecord.SetTitle, which receives the record
			// pointer.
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
				DataAccessor.SetDataPtr(m_pData);
			}
		}
	}
}
