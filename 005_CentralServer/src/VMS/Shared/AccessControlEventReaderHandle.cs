/*
 * Owns one reference to a native access control event reader interface and gives it back through
 * Marshal.Release. Release clears the field before releasing, so a second Release or Dispose finds
 * null and does nothing. The disposing and finalizing paths both end in this same Release.
 */
using System;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Srv;

namespace VMS.Shared
{
    public partial class AccessControlEventReaderHandle : IDisposable
	{
		private unsafe IAccessControlEventReader* m_pInterface;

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

		public unsafe AccessControlEventReaderHandle()
		{
			m_pInterface = null;
		}

		public unsafe void Release()
		{
			IAccessControlEventReader* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
