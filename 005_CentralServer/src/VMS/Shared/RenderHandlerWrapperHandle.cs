/*
 * Holds one render handler wrapper pointer and gives up its reference through Marshal.Release when
 * Release or Dispose runs; the constructor starts it at null.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
	public partial class RenderHandlerWrapperHandle : IDisposable
	{
		private unsafe ViewPortRendering.IRenderHandlerWrapper* m_pInterface;

		public unsafe RenderHandlerWrapperHandle()
		{
			m_pInterface = null;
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
			ViewPortRendering.IRenderHandlerWrapper* p = m_pInterface;
			if (p != null)
			{
				// The field is cleared before the release, so repeated Release or Dispose calls do
				// nothing.
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
	}
}
