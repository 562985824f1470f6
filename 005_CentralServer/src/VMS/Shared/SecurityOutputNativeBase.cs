/*
 * Owns the unmanaged security-output record behind m_pData. The constructor allocates it and
 * disposal frees it, passing the same size and offsets to NativeRecord. Of those offsets, 16 and
 * 36 hold the Title and SystemId string pointers.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public partial class SecurityOutputNativeBase : IDisposable
    {
        protected unsafe CSecurityOutput* m_pData;
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches free the record, so explicit disposal and a false flag release the
            // same memory.
            if (disposing)
            {
                FreeSecurityOutputData();
            }
            else
            {
                FreeSecurityOutputData();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe SecurityOutputNativeBase()
        {
            m_pData = (CSecurityOutput*)NativeRecord.Allocate(sizeof(CSecurityOutput), 44, 16, 36);
        }

        private unsafe void FreeSecurityOutputData()
        {
            CSecurityOutput* p = m_pData;
            if (p != null)
            {
                // Nulling the pointer before Free turns any later Dispose into a no-op. Properties
                // dereference m_pData and must not be used afterwards.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CSecurityOutput), 44, 16, 36);
            }
        }
    }
}
