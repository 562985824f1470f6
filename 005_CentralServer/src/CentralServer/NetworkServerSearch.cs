/*
 * Owns a handle to a native network server search and frees it, together with this object's
 * Cleanup step, on disposal.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;
using CentralServer;

namespace CentralServer
{
    public partial class NetworkServerSearch : IDisposable
    {
        private readonly NetworkServerSearchHandle m_pNetworkServerSearch;

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Nothing is done when disposing is false.
            if (disposing)
            {
                // The finally block disposes the search handle even if Cleanup throws, and it also
                // runs after the early return.
                try
                {
                    this.Cleanup();
                    return;
                }
                finally
                {
                    ((IDisposable)m_pNetworkServerSearch).Dispose();
                }
            }
            return;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
