/*
 * Allocates the native data block of a user-folder relation at construction and frees it on
 * Dispose or finalization; the managed relation classes read their fields from this block.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
	public partial class UserFolderRelationNativeBase : IDisposable
	{
		protected unsafe CentralServer.CUserFolderRelationData* m_pData;

		~UserFolderRelationNativeBase() => Dispose(false);

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			ReleaseData();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected unsafe UserFolderRelationNativeBase()
		{
			m_pData = (CentralServer.CUserFolderRelationData*)NativeRecord.Allocate(sizeof(CentralServer.CUserFolderRelationData), 24);
		}

		private unsafe void ReleaseData()
		{
			CentralServer.CUserFolderRelationData* p = m_pData;
			if (p != null)
			{
				// Clearing the field before freeing keeps a second Dispose, or the finalizer, from
				// freeing the block again.
				m_pData = null;
				NativeRecord.Free(p, sizeof(CentralServer.CUserFolderRelationData), 24);
			}
		}
	}
}
