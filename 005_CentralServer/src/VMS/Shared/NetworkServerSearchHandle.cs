/*
 * Holds one native network server search interface pointer, lends it out through GetPtr and drops
 * its reference through Marshal.Release on either dispose path.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace VMS.Shared
{
    public partial class NetworkServerSearchHandle : IDisposable
    {
        unsafe private DVRServerCentral.ICentralServerNetworkServerSearch* m_pInterface;

        /// <summary>
        /// The returned pointer carries no added reference and must not be used once Release has
        /// run; after that, GetPtr returns null.
        /// </summary>
        public unsafe DVRServerCentral.ICentralServerNetworkServerSearch* GetPtr()
        {
            return m_pInterface;
        }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.Release();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe void Release()
        {
            // The field is cleared before Marshal.Release, so a second call does nothing and the
            // disposal chain from NetworkServerSearch releases the pointer at most once.
            DVRServerCentral.ICentralServerNetworkServerSearch* p = m_pInterface;
            if (p != null)
            {
                m_pInterface = null;
                System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
            }
        }
    }
}
