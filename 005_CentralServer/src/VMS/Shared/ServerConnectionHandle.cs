/*
 * Owns a native connection record and frees it with NativeRecord.Free, not with a reference-count
 * release; Release and Dispose both lead to that free.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
	public partial class ServerConnectionHandle : IDisposable
	{
		private unsafe global::ServerConnection.CServerConnection* m_pValue;

		public unsafe ServerConnectionHandle()
		{
			m_pValue = null;
		}

		public unsafe void Attach(global::ServerConnection.CServerConnection* pValue)
		{
			// Any record already held is freed before the new pointer is stored, and attaching
			// null only frees.
			Release();
			m_pValue = pValue;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			Release();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe void Release()
		{
			global::ServerConnection.CServerConnection* p = m_pValue;
			if (p != null)
			{
				// Nulled first so the record is freed at most once.
				m_pValue = null;
				NativeRecord.Free(p, sizeof(global::ServerConnection.CServerConnection), 4);
			}
		}
	}
}
