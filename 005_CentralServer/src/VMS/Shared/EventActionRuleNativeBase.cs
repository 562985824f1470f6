/*
 * Owns the CEventActionRuleData block behind EventActionRuleObjectBase: the constructor allocates
 * 64 bytes through Module1.@new and builds the record in place, and Dispose or the finalizer
 * releases it through ReleaseData.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace VMS.Shared
{
    public partial class EventActionRuleNativeBase : IDisposable
    {
        [SecurityCritical]
        unsafe protected CentralServer.CEventActionRuleData* m_pData;
        [SecuritySafeCritical]
        unsafe protected EventActionRuleNativeBase()
        {
            CentralServer.CEventActionRuleData* cPtr;
            CentralServer.CEventActionRuleData* cEventActionRuleDataPtr = (CentralServer.CEventActionRuleData*)Module1.@new(64U);
            // When the allocation returns null the construct call is skipped and m_pData stays
            // null, which ReleaseData then treats as nothing to release.
            if (cEventActionRuleDataPtr == null)
                cPtr = null;
            else
                cPtr = Module1.ConstructEventActionRuleData(cEventActionRuleDataPtr);
            m_pData = cPtr;
        }
        ~EventActionRuleNativeBase() {
            Dispose(false);
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            ReleaseData();
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe void ReleaseData()
        {
            CentralServer.CEventActionRuleData* p = m_pData;
            if (p != null)
            {
                // The field is cleared first so a second Dispose or the finalizer finds null and
                // returns.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CEventActionRuleData), 12);
            }
        }
    }
}
