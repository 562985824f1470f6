/*
 * Owns the unmanaged door record behind m_pData. The constructor allocates it and disposal frees
 * it, both with the same size and offset list. Of those offsets, 16 and 36 are where the Title and
 * SystemId string pointers are kept.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public partial class DoorConfigNativeBase : IDisposable
    {
        protected unsafe CDoorConfigData* m_pData;
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Either value of the flag frees the record in the same way.
            if (disposing)
            {
                FreeDoorConfigData();
            }
            else
            {
                FreeDoorConfigData();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe DoorConfigNativeBase()
        {
            m_pData = (CDoorConfigData*)NativeRecord.Allocate(sizeof(CDoorConfigData), 44, 16, 36);
        }

        private unsafe void FreeDoorConfigData()
        {
            CDoorConfigData* p = m_pData;
            if (p != null)
            {
                // The pointer is nulled before Free, so a repeated Dispose finds null and returns.
                // Property access after disposal would dereference null.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CDoorConfigData), 44, 16, 36);
            }
        }
    }
}
