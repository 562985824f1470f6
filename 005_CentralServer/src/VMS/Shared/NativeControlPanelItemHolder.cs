/*
 * Owns the native record behind a control panel item. The constructor requests a 40-byte block
 * from Module1.@new and runs the native constructor on it, while release goes through
 * NativeRecord.Free. Both Dispose paths reach ReleaseData, and the public Dispose also suppresses
 * finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable enable
namespace VMS.Shared
{
    public partial class NativeControlPanelItemHolder : IDisposable
    {
        protected unsafe CentralServer.CControlPanelItemData* m_pData;

        private void FinalizeData()
        {
            this.ReleaseData();
        }

        protected unsafe NativeControlPanelItemHolder()
        {
            CentralServer.CControlPanelItemData* data = (CentralServer.CControlPanelItemData*) Module1.@new(40U);
            // If the allocation returns null, the native constructor is skipped and m_pData stays
            // null, which ReleaseData treats as nothing to free.
            if (data != null)
                this.m_pData = Module1.ConstructControlPanelItemData(data);
            else
                this.m_pData = null;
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

        private unsafe void ReleaseData()
        {
            CentralServer.CControlPanelItemData* p = m_pData;
            if (p != null)
            {
                // Clearing the field first means a repeated Dispose finds null and frees nothing,
                // so the block is released at most once.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CControlPanelItemData), 44, 20, 24, 32);
            }
        }
    }
}
