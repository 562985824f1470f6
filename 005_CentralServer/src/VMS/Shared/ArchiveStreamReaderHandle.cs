/*
 * Owns one reference to a native archive stream reader interface, exposes the raw pointer through
 * GetPtr and returns the reference with Marshal.Release. The field is set to null before the
 * release, so repeated Release or Dispose calls do nothing. GetPtr returns null afterwards, so
 * callers must not keep the pointer past disposal.
 */
using System;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Srv;

namespace VMS.Shared
{
    public partial class ArchiveStreamReaderHandle : IDisposable
	{
		private unsafe IArchiveStreamReader* m_pInterface;

		private void ReleaseOnDispose()
		{
			Release();
		}

		private void ReleaseOnFinalize()
		{
			Release();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseOnDispose();
				return;
			}
			ReleaseOnFinalize();
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		public unsafe ArchiveStreamReaderHandle()
		{
			m_pInterface = null;
		}

		public unsafe IArchiveStreamReader* GetPtr()
		{
			return m_pInterface;
		}

		public unsafe void Release()
		{
			IArchiveStreamReader* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
