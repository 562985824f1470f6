/*
 * Owns the unmanaged COnvifServerChannelData record behind an ONVIF channel, allocated by
 * NativeRecord on construction and freed by Dispose or the finalizer.
 */
using CentralServer;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
    public partial class NativeOnvifChannelBase : IDisposable
    {
        protected unsafe COnvifServerChannelData* m_pData;

        ~NativeOnvifChannelBase()
        {
            // Runs only when Dispose was never called, since Dispose suppresses finalization.
            Destroy();
        }

        private void Destroy()
        {
            FreeOnvifChannelData();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                FreeOnvifChannelData();
            }
            else
            {
                FreeOnvifChannelData();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe NativeOnvifChannelBase()
        {
            // Unlike the other native bases, this record is allocated with one value after its
            // size; Free must receive the same value.
            m_pData = (COnvifServerChannelData*)NativeRecord.Allocate(sizeof(COnvifServerChannelData), 24);
        }

        private unsafe void FreeOnvifChannelData()
        {
            COnvifServerChannelData* p = m_pData;
            if (p != null)
            {
                // Nulling the field before the free means a second call does nothing.
                m_pData = null;
                NativeRecord.Free(p, sizeof(COnvifServerChannelData), 24);
            }
        }
    }
}
