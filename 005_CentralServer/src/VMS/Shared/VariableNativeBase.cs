/*
 * Owns the CVariableData block read by the variable classes: allocated in the constructor by
 * NativeRecord.Allocate and released once by Dispose or the finalizer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
    public partial class VariableNativeBase : IDisposable
    {
        unsafe protected CentralServer.CVariableData* m_pData;
        ~VariableNativeBase() {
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

        protected unsafe VariableNativeBase()
        {
            // The same argument list is repeated in Free, so both calls must change together.
            m_pData = (CentralServer.CVariableData*)NativeRecord.Allocate(sizeof(CentralServer.CVariableData), 56, 16, 36, 40, 44);
        }

        private unsafe void ReleaseData()
        {
            CentralServer.CVariableData* p = m_pData;
            if (p != null)
            {
                // Nulling m_pData before freeing makes a second Dispose, or the finalizer after
                // Dispose, do nothing.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CVariableData), 56, 16, 36, 40, 44);
            }
        }
    }
}
