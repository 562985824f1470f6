/*
 * Owns the unmanaged access-control record behind m_pData. NativeRecord.Allocate creates it and
 * NativeRecord.Free releases it with the same arguments. Offsets 16, 40, 48, 52, 60 and 68 in that
 * list match the Title, Host, User, Password, Parameters and Definitions string pointers.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public partial class NativeResourceBase : IDisposable
    {
        protected unsafe CAccessControlData* m_pData;
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches release the record, so the disposing flag does not change the outcome.
            if (disposing)
            {
                FreeAccessControlData();
            }
            else
            {
                FreeAccessControlData();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Hands out the raw pointer while this object keeps ownership; the pointer becomes invalid
        /// once Dispose frees the record.
        /// </summary>
        internal unsafe CAccessControlData* GetData() => m_pData;

        protected unsafe NativeResourceBase()
        {
            m_pData = (CAccessControlData*)NativeRecord.Allocate(sizeof(CAccessControlData), 76, 16, 40, 48, 52, 60, 68);
        }

        private unsafe void FreeAccessControlData()
        {
            CAccessControlData* p = m_pData;
            if (p != null)
            {
                // Nulling the field first makes a second Dispose a no-op. Properties must not be
                // read after this, since they dereference m_pData.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CAccessControlData), 76, 16, 40, 48, 52, 60, 68);
            }
        }
    }
}
