/*
 * Owns the native record behind a quick access item. The constructor requests a 20-byte block from
 * Module1.@new and runs the native constructor on it, and ReleaseData later frees it through
 * NativeRecord.Free. Both Dispose overloads end in ReleaseData, and the public one also suppresses
 * finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable enable
namespace VMS.Shared
{
    public partial class NativeQuickAccessHolder : IDisposable
    {
        protected unsafe CentralServer.CQuickAccessItemData* m_pData;

        private void FinalizeData()
        {
            this.ReleaseData();
        }

        protected unsafe NativeQuickAccessHolder()
        {
            CentralServer.CQuickAccessItemData* data = (CentralServer.CQuickAccessItemData*) Module1.@new(20U);
            // On a null allocation the native constructor is not called and m_pData is left null,
            // so ReleaseData later has nothing to free.
            if (data != null)
                this.m_pData = Module1.ConstructQuickAccessItemData(data);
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
            CentralServer.CQuickAccessItemData* p = m_pData;
            if (p != null)
            {
                // Setting the field to null before freeing makes a repeated Dispose harmless,
                // because the next call sees null and skips Free.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CQuickAccessItemData), 24, 16);
            }
        }
    }
}
