/*
 * Owns the native user calendar record used by the calendar classes. The constructor gets it from
 * NativeRecord.Allocate, and Dispose returns it to NativeRecord.Free with the same size and extra
 * arguments. The derived classes reach it through m_pData, which is null once disposal has run.
 */
using System;
using CentralServer;

namespace VMS.Shared
{
    public partial class UserCalendarDataHandle : IDisposable
    {

        protected unsafe CUserCalendarData* m_pData;
        #region public method implementation
        public void Dispose()
        {
            Dispose(true);
            // No finalizer work remains after the record has been freed, so finalization is
            // suppressed.
            GC.SuppressFinalize(this);
        }
        #endregion
        #region private method implementation
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool bDisposing)
        {
            // Both flag values end in the same release of the record.
            if (bDisposing)
            {
                unsafe
                {
                    DisposeContext();
                }
            }
            else
            {
                unsafe
                {
                    DisposeContext();
                }
            }
        }
        #endregion

        protected unsafe UserCalendarDataHandle()
        {
            m_pData = (CUserCalendarData*)NativeRecord.Allocate(sizeof(CUserCalendarData), 4, 16);
        }

        private unsafe void DisposeContext()
        {
            CUserCalendarData* p = m_pData;
            if (p != null)
            {
                // m_pData is cleared before Free, so later Dispose calls do nothing.
                m_pData = null;
                // Must use the same size and extra arguments as the constructor's Allocate call.
                NativeRecord.Free(p, sizeof(CUserCalendarData), 4, 16);
            }
        }
    }
}
