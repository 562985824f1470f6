/*
 * Allocates the native data block of a resource-folder relation when the object is constructed,
 * and frees it on Dispose or finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
	public partial class ResourceFolderRelationNativeBase : IDisposable
	{
		protected unsafe CentralServer.CResourceFolderRelationData* m_pData;

		~ResourceFolderRelationNativeBase() => Dispose(false);

		#region ProtectedMethods

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			ReleaseData();
		}

		#endregion

		public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

		protected unsafe ResourceFolderRelationNativeBase()
		{
			m_pData = (CentralServer.CResourceFolderRelationData*)NativeRecord.Allocate(sizeof(CentralServer.CResourceFolderRelationData), 24);
		}

		private unsafe void ReleaseData()
		{
			CentralServer.CResourceFolderRelationData* p = m_pData;
			if (p != null)
			{
				// Clearing the field before freeing makes a second Dispose, or the finalizer after
				// Dispose, do nothing. The free call passes the same size and second argument as
				// the allocation.
				m_pData = null;
				NativeRecord.Free(p, sizeof(CentralServer.CResourceFolderRelationData), 24);
			}
		}
    }
}
