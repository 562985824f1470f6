/*
 * Owns one natively allocated CResourceData buffer per object. The constructor allocates it and
 * Dispose frees it, and the object wrappers derived from this class read and write their fields
 * through m_pData.
 */
using System;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
    // InternalData base class

    public partial class DisposableBase : IDisposable
    {
        unsafe protected CentralServer.CResourceData * m_pData;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            InternalDispose();
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        unsafe internal CentralServer.CResourceData * GetData()
        {
            return m_pData;
        }

        protected unsafe DisposableBase()
        {
            // The same size and the same two extra arguments are passed again to Free when the
            // buffer is released.
            m_pData = (CentralServer.CResourceData*)NativeRecord.Allocate(sizeof(CentralServer.CResourceData), 104, 16);
        }

        private unsafe void InternalDispose()
        {
            CentralServer.CResourceData* p = m_pData;
            if (p != null)
            {
                // Clearing the pointer before freeing makes a second Dispose do nothing.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CResourceData), 104, 16);
            }
        }
    }
}
