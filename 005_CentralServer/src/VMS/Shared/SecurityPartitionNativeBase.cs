/*
 * Owns the unmanaged security-partition record behind m_pData. The constructor allocates it and
 * disposal frees it with the same size and offsets. Of those offsets, 16 and 36 are the Title and
 * SystemId string pointers.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public partial class SecurityPartitionNativeBase : IDisposable
    {
        protected unsafe CSecurityPartition* m_pData;
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches free the record, so the disposing flag does not change what is
            // released.
            if (disposing)
            {
                FreeSecurityPartitionData();
            }
            else
            {
                FreeSecurityPartitionData();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe SecurityPartitionNativeBase()
        {
            m_pData = (CSecurityPartition*)NativeRecord.Allocate(sizeof(CSecurityPartition), 44, 16, 36);
        }

        private unsafe void FreeSecurityPartitionData()
        {
            CSecurityPartition* p = m_pData;
            if (p != null)
            {
                // Nulling the pointer before Free turns any later Dispose into a no-op. Properties
                // dereference m_pData and must not be used afterwards.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CSecurityPartition), 44, 16, 36);
            }
        }
    }
}
