/*
 * Owns the native record behind a resource icon. The constructor requests a 20-byte block from
 * Module1.@new and runs the native constructor on it, and release goes through NativeRecord.Free
 * in ReleaseData. Both Dispose paths lead to ReleaseData, and the public Dispose also suppresses
 * finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable enable
namespace VMS.Shared
{
    public partial class NativeResourceIconHolder : IDisposable
    {
        protected unsafe CentralServer.CResourceIconData* m_pData;

        private void FinalizeData()
        {
            this.ReleaseData();
        }

        protected unsafe NativeResourceIconHolder()
        {
            CentralServer.CResourceIconData* data = (CentralServer.CResourceIconData*) Module1.@new(20U);
            // When the allocation yields null, construction is skipped and m_pData stays null,
            // which ReleaseData handles by freeing nothing.
            if (data != null)
                this.m_pData = Module1.ConstructResourceIconData(data);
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
            CentralServer.CResourceIconData* p = m_pData;
            if (p != null)
            {
                // The pointer is cleared before Free, so a second Dispose sees null and the block
                // is freed only once.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CResourceIconData), 24, 16);
            }
        }
    }
}
