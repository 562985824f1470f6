/*
 * Owns a native permission record that is allocated with 16-byte alignment when the object is
 * constructed and released through Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
    public partial class DisposablePermission : IDisposable
    {
        protected unsafe CentralServer.CPermissionData* m_pData;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            FreeData();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe DisposablePermission()
        {
            m_pData = (CentralServer.CPermissionData*)NativeRecord.Allocate(sizeof(CentralServer.CPermissionData), 16);
        }

        private unsafe void FreeData()
        {
            CentralServer.CPermissionData* p = m_pData;
            if (p != null)
            {
                // Clearing the field before freeing means a second Dispose sees null and skips the
                // free, so the record is never released twice.
                m_pData = null;
                // The size and alignment passed here must match the ones used for the allocation
                // in the constructor.
                NativeRecord.Free(p, sizeof(CentralServer.CPermissionData), 16);
            }
        }
    }
}
