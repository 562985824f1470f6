/*
 * Owns one reference to a native bookmark reader interface and returns it with Marshal.Release
 * when it is disposed or released. Because the field is nulled before the release, only the first
 * of several Release or Dispose calls decrements the reference count.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Srv;

namespace VMS.Shared
{
    public partial class BookmarkReaderHandle : IDisposable
	{
		private unsafe IBookmarkReader* m_pInterface;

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

		public unsafe BookmarkReaderHandle()
		{
			m_pInterface = null;
		}

		public unsafe void Release()
		{
			IBookmarkReader* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
