/*
 * Owns the unmanaged CMqttClientData record behind an MQTT client, allocating it via NativeRecord
 * in the constructor and freeing it from Dispose or the finalizer.
 */
using CentralServer;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
    public partial class NativeMqttBase : IDisposable
    {
        protected unsafe CMqttClientData* m_pData;

        ~NativeMqttBase()
        {
            Destroy();
        }

        private void Destroy()
        {
            FreeMqttClientData();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                FreeMqttClientData();
            }
            else
            {
                FreeMqttClientData();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer is skipped, so the record is freed once.
            GC.SuppressFinalize(this);
        }

        protected unsafe NativeMqttBase()
        {
            // The argument list after the size must match the one given to NativeRecord.Free
            // below.
            m_pData = (CMqttClientData*)NativeRecord.Allocate(sizeof(CMqttClientData), 100, 16, 36, 44, 48, 52, 60);
        }

        private unsafe void FreeMqttClientData()
        {
            CMqttClientData* p = m_pData;
            if (p != null)
            {
                // Nulling m_pData first turns any later free into a no-op.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CMqttClientData), 100, 16, 36, 44, 48, 52, 60);
            }
        }
    }
}
