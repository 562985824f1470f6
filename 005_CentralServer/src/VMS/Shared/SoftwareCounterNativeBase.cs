/*
 * Owns the CSoftwareCounterData block read by the software counter classes: allocated in the
 * constructor by NativeRecord.Allocate and released once by Dispose or the finalizer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
    public partial class SoftwareCounterNativeBase : IDisposable
    {
        unsafe protected CentralServer.CSoftwareCounterData* m_pData;
        ~SoftwareCounterNativeBase() {
            Dispose(false);
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            ReleaseData();
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe SoftwareCounterNativeBase()
        {
            // The counter accessors dereference this pointer, so it must stay allocated until
            // Dispose.
            m_pData = (CentralServer.CSoftwareCounterData*)NativeRecord.Allocate(sizeof(CentralServer.CSoftwareCounterData), 48, 16);
        }

        private unsafe void ReleaseData()
        {
            CentralServer.CSoftwareCounterData* p = m_pData;
            if (p != null)
            {
                // Nulling m_pData before NativeRecord.Free makes repeated release calls do
                // nothing; the arguments match the ones given to Allocate.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CSoftwareCounterData), 48, 16);
            }
        }
    }
}
