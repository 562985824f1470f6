/*
 * Owns the unmanaged CGsmModemData record used by GSM modems: NativeRecord allocates it on
 * construction, and it is freed by Dispose or, failing that, by the finalizer.
 */
using CentralServer;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
    public partial class NativeObjectBase : IDisposable
    {
        protected unsafe CGsmModemData* m_pData;

        ~NativeObjectBase()
        {
            Destroy();
        }

        private void Destroy()
        {
            FreeGsmModemData();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                FreeGsmModemData();
            }
            else
            {
                FreeGsmModemData();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe NativeObjectBase()
        {
            // The same size and trailing values must be passed to NativeRecord.Free, as
            // FreeGsmModemData does.
            m_pData = (CGsmModemData*)NativeRecord.Allocate(sizeof(CGsmModemData), 72, 16, 36);
        }

        private unsafe void FreeGsmModemData()
        {
            CGsmModemData* p = m_pData;
            if (p != null)
            {
                // m_pData is cleared before the free, so a second call finds null and does
                // nothing.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CGsmModemData), 72, 16, 36);
            }
        }
    }
}
