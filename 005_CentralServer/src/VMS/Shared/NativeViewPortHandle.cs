/*
 * Owns one reference to a native viewport renderer, exposes it through GetPtr and returns it with
 * Marshal.Release. The field is cleared before the release, so after the first Release or Dispose,
 * GetPtr returns null and further calls do nothing. The disposing and finalizing paths both take
 * this same route.
 */
using System;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using ImageRendering;

namespace VMS.Shared
{
    public partial class NativeViewPortHandle : IDisposable
	{
		private unsafe IViewPortRender* m_pInterface;

		public unsafe NativeViewPortHandle()
		{
			m_pInterface = null;
		}

		private void ReleaseOnDispose()
		{
			Release();
		}

		public unsafe IViewPortRender* GetPtr()
		{
			return m_pInterface;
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

		public unsafe void Release()
		{
			IViewPortRender* p = m_pInterface;
			if (p != null)
			{
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
