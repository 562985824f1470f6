/*
 * Releases the wrapped native RPC transport handle when the transport is disposed explicitly;
 * Dispose(false) leaves it alone.
 */
using Ri.ProcessRpc;
using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace CentralServer
{
	public partial class ProcessRpcManagedTransport : IRpcTransport, IDisposable
    {
		private readonly VMS.Shared.RpcTransportHandle _rpcTransport;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The handle's Release clears its pointer first, so disposing twice does not
				// release the interface twice.
				_rpcTransport.Dispose();
			}
		}

		public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
