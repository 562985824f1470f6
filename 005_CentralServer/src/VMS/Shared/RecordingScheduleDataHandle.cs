/*
 * Owns the native recording schedule record used by the schedule classes. The constructor obtains
 * it from NativeRecord.Allocate, and Dispose returns it to NativeRecord.Free with the same size
 * and extra arguments. Subclasses use m_pData directly and must not run after disposal, when it is
 * null.
 */
using System;
using CentralServer;

namespace VMS.Shared
{
    public partial class RecordingScheduleDataHandle : IDisposable
    {

        protected unsafe CRecordingScheduleData* m_pData;
        #region public method implementation
        public void Dispose()
        {
            Dispose(true);
            // The native record is gone at this point, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }
        #endregion
        #region private method implementation
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool bDisposing)
        {
            // Either flag value frees the record through the same path.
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

        protected unsafe RecordingScheduleDataHandle()
        {
            m_pData = (CRecordingScheduleData*)NativeRecord.Allocate(sizeof(CRecordingScheduleData), 4, 16);
        }

        private unsafe void DisposeContext()
        {
            CRecordingScheduleData* p = m_pData;
            if (p != null)
            {
                // The pointer is nulled before freeing so that repeated Dispose calls release the
                // record only once.
                m_pData = null;
                // Must repeat the size and extra arguments given to Allocate in the constructor.
                NativeRecord.Free(p, sizeof(CRecordingScheduleData), 4, 16);
            }
        }
    }
}
