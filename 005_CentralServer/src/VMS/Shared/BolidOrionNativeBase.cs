/*
 * Owns the unmanaged Bolid Orion record that the wrappers read through m_pData. The constructor
 * allocates it with NativeRecord.Allocate, and disposal frees it with NativeRecord.Free using the
 * same size and offsets. Of those offsets, 16, 40, 48 and 52 are where the wrappers keep the
 * Title, Host, User and Password string pointers.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public partial class BolidOrionNativeBase : IDisposable
    {
        protected unsafe CBolidOrionConfigData* m_pData;
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches free the record, so the disposing flag does not change what is
            // released.
            if (disposing)
            {
                FreeAccessControlConfigData();
            }
            else
            {
                FreeAccessControlConfigData();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe BolidOrionNativeBase()
        {
            m_pData = (CBolidOrionConfigData*)NativeRecord.Allocate(sizeof(CBolidOrionConfigData), 64, 16, 40, 48, 52);
        }

        private unsafe void FreeAccessControlConfigData()
        {
            CBolidOrionConfigData* p = m_pData;
            if (p != null)
            {
                // Clearing the field before freeing makes a second Dispose do nothing. The
                // property accessors dereference m_pData, so they must not run after disposal.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CBolidOrionConfigData), 64, 16, 40, 48, 52);
            }
        }
    }
}
