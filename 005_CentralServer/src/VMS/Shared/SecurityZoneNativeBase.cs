/*
 * Owns the unmanaged security-zone record behind m_pData. The constructor allocates it and
 * disposal frees it with the same size and offsets. Of those offsets, 16 and 36 are the Title and
 * SystemId string pointers.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public partial class SecurityZoneNativeBase : IDisposable
    {
        protected unsafe CSecurityZone* m_pData;
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches free the record, so the disposing flag does not change what is
            // released.
            if (disposing)
            {
                FreeSecurityZoneData();
            }
            else
            {
                FreeSecurityZoneData();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe SecurityZoneNativeBase()
        {
            m_pData = (CSecurityZone*)NativeRecord.Allocate(sizeof(CSecurityZone), 44, 16, 36);
        }

        private unsafe void FreeSecurityZoneData()
        {
            CSecurityZone* p = m_pData;
            if (p != null)
            {
                // Nulling the pointer before Free turns any later Dispose into a no-op. Properties
                // dereference m_pData and must not be used afterwards.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CSecurityZone), 44, 16, 36);
            }
        }
    }
}
