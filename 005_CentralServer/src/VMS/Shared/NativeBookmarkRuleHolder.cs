/*
 * Owns the native record behind a bookmark escalation rule. The constructor allocates it through
 * NativeRecord.Allocate and stores the pointer in m_pData, which the rule classes read and write
 * at fixed offsets. Both Dispose paths end in ReleaseData, and the public Dispose also suppresses
 * finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable enable
namespace VMS.Shared
{
    public partial class NativeBookmarkRuleHolder : IDisposable
    {
        protected unsafe CentralServer.CBookmarkEscalationRuleData* m_pData;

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

        protected unsafe NativeBookmarkRuleHolder()
        {
            m_pData = (CentralServer.CBookmarkEscalationRuleData*)NativeRecord.Allocate(sizeof(CentralServer.CBookmarkEscalationRuleData), 88, 16, 64);
        }

        private unsafe void ReleaseData()
        {
            CentralServer.CBookmarkEscalationRuleData* p = m_pData;
            if (p != null)
            {
                // Clearing the field before freeing makes a repeated Dispose a no-op instead of
                // freeing the same block twice. Free gets the same size and trailing arguments as
                // the Allocate call in the constructor, so edit both together.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CBookmarkEscalationRuleData), 88, 16, 64);
            }
        }
    }
}
