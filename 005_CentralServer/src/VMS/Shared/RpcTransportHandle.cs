/*
 * Holds one RPC transport interface pointer, starting empty, and drops its reference through
 * Marshal.Release on Dispose, on finalization or on an explicit Release call.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
	public partial class RpcTransportHandle : IDisposable
    {
		private unsafe DVRServerCentral.IRpcTransport* m_pInterface;

		public unsafe RpcTransportHandle()
        {
            m_pInterface = null;
        }

		~RpcTransportHandle() => Dispose(false);

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
			DVRServerCentral.IRpcTransport* p = m_pInterface;
			if (p != null)
			{
				// The field is cleared before the release, so repeated calls release the interface
				// only once.
				m_pInterface = null;
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
			}
		}
    }
}
