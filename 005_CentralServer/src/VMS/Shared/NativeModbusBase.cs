/*
 * Owns the unmanaged CModbusClientData record behind a Modbus client: the constructor allocates it
 * through NativeRecord, and Dispose or the finalizer releases it.
 */
using System;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public partial class NativeModbusBase : IDisposable
    {
        protected unsafe CModbusClientData* m_pData;

        ~NativeModbusBase()
        {
            Destroy();
        }

        private void Destroy()
        {
            FreeModbusClientData();
        }

        /// <summary>
        /// Both branches free the record the same way.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                FreeModbusClientData();
            }
            else
            {
                FreeModbusClientData();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe NativeModbusBase()
        {
            // The values after the size are passed unchanged to NativeRecord.Free and must stay
            // identical in both calls.
            m_pData = (CModbusClientData*)NativeRecord.Allocate(sizeof(CModbusClientData), 52, 16, 36);
        }

        private unsafe void FreeModbusClientData()
        {
            CModbusClientData* p = m_pData;
            if (p != null)
            {
                // The field is cleared before the free, so a repeated Dispose does nothing.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CModbusClientData), 52, 16, 36);
            }
        }
    }
}
