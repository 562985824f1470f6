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
			// Frees the native block on both the Dispose and finalizer paths, whatever bDisposing
			// says.
			ReleaseData();
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
	}
}
