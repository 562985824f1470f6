/*
 * Owns the native network record used by the network classes. The constructor allocates it through
 * NativeRecord.Allocate, and Destroy frees it with NativeRecord.Free. Both Dispose and dtor lead
 * to Destroy.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public partial class UnmanagedNetworkHolder : IDisposable
    {

        protected unsafe CNetworkData* m_pData;

        void dtor()
        {
            Destroy();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                Destroy();
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        protected unsafe UnmanagedNetworkHolder()
        {
            // Allocate gets a longer argument list here than the layout holders pass, and Free in
            // Destroy repeats the same list.
            m_pData = (CNetworkData*)NativeRecord.Allocate(sizeof(CNetworkData), 40, 16, 28, 32);
        }

        /// <summary>
        /// Nulls the field before freeing, so repeated disposal releases the record only once.
        /// </summary>
        private unsafe void Destroy()
        {
            CNetworkData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CNetworkData), 40, 16, 28, 32);
            }
        }
    }
}
