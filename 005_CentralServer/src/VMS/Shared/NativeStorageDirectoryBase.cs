/*
 * Owns one native storage-directory record. It allocates the record in its constructor and frees
 * it once from Dispose or the finalizer, clearing the pointer first so a repeated release does
 * nothing.
 */
using System;

using System.Runtime.ExceptionServices;

namespace VMS.Shared
{
	public partial class NativeStorageDirectoryBase : IDisposable
	{
		protected unsafe CentralServer.CServerStorageDirectoryData *	m_pData;

		~NativeStorageDirectoryBase()
		{
			Dispose( false );
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose( bool bDisposing )
		{
			ReleaseData();
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		protected unsafe NativeStorageDirectoryBase()
		{
			// These size and trailing arguments must match the ones passed to NativeRecord.Free
			// below.
			m_pData = (CentralServer.CServerStorageDirectoryData*)NativeRecord.Allocate(sizeof(CentralServer.CServerStorageDirectoryData), 80, 20, 28, 32, 60);
		}

		private unsafe void ReleaseData()
		{
			CentralServer.CServerStorageDirectoryData* p = m_pData;
			if (p != null)
			{
				m_pData = null;
				NativeRecord.Free(p, sizeof(CentralServer.CServerStorageDirectoryData), 80, 20, 28, 32, 60);
			}
		}
	}
}
