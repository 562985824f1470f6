/*
 * Owns the native record behind a control panel. The constructor obtains it from
 * NativeRecord.Allocate and keeps it in m_pData, where ControlPanelBase and its subclasses read
 * fields at fixed offsets. Dispose(true) and Dispose(false) both reach ReleaseData, and the public
 * Dispose also calls GC.SuppressFinalize.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable enable
namespace VMS.Shared
{
    public partial class NativeControlPanelHolder : IDisposable
    {
        protected unsafe CentralServer.CControlPanelData* m_pData;

        private void FinalizeData()
        {
            this.ReleaseData();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
                this.ReleaseData();
            else
                this.FinalizeData();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object) this);
        }

        protected unsafe NativeControlPanelHolder()
        {
            m_pData = (CentralServer.CControlPanelData*)NativeRecord.Allocate(sizeof(CentralServer.CControlPanelData), 48, 16, 40);
        }

        private unsafe void ReleaseData()
        {
            CentralServer.CControlPanelData* p = m_pData;
            if (p != null)
            {
                // Nulling m_pData before Free makes a second Dispose do nothing. The arguments to
                // Free match the Allocate call in the constructor one for one, so they must be
                // changed as a pair.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CControlPanelData), 48, 16, 40);
            }
        }
    }
}
