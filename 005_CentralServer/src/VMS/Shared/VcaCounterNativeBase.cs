/*
 * Owns the CVcaCounterData block read by the VCA counter classes: allocated in the constructor by
 * NativeRecord.Allocate and released once by Dispose or the finalizer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
    public partial class VcaCounterNativeBase : IDisposable
    {
        unsafe protected CentralServer.CVcaCounterData* m_pData;
        ~VcaCounterNativeBase() {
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

        protected unsafe VcaCounterNativeBase()
        {
            // The same argument list is repeated in Free, so both calls must change together.
            m_pData = (CentralServer.CVcaCounterData*)NativeRecord.Allocate(sizeof(CentralServer.CVcaCounterData), 44, 16, 32, 36);
        }

        private unsafe void ReleaseData()
        {
            CentralServer.CVcaCounterData* p = m_pData;
            if (p != null)
            {
                // Nulling m_pData before freeing makes a second Dispose, or the finalizer after
                // Dispose, do nothing.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CVcaCounterData), 44, 16, 32, 36);
            }
        }
    }
}
