/*
 * Owns the unmanaged COnvifServerData record behind an ONVIF server; the constructor allocates it
 * through NativeRecord, and Dispose or the finalizer frees it.
 */
using CentralServer;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
    public partial class NativeOnvifBase : IDisposable
    {
        protected unsafe COnvifServerData* m_pData;

        ~NativeOnvifBase()
        {
            Destroy();
        }

        private void Destroy()
        {
            FreeOnvifServerData();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                FreeOnvifServerData();
            }
            else
            {
                FreeOnvifServerData();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize after the free keeps the finalizer from running later for this
            // object.
            GC.SuppressFinalize(this);
        }

        protected unsafe NativeOnvifBase()
        {
            // Free below receives the same size and trailing values; the two lists must be kept in
            // step.
            m_pData = (COnvifServerData*)NativeRecord.Allocate(sizeof(COnvifServerData), 56, 16, 40, 44);
        }

        private unsafe void FreeOnvifServerData()
        {
            COnvifServerData* p = m_pData;
            if (p != null)
            {
                // Cleared first, so later calls see null and skip the free.
                m_pData = null;
                NativeRecord.Free(p, sizeof(COnvifServerData), 56, 16, 40, 44);
            }
        }
    }
}
