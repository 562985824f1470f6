/*
 * Holds the native recording schedule item record for the item classes. It is allocated in the
 * constructor through NativeRecord.Allocate and freed on Dispose through NativeRecord.Free with
 * the same size and extra argument. Once disposed, m_pData is null and the derived properties can
 * no longer be used.
 */
using System;
using CentralServer;

namespace VMS.Shared
{
    public partial class RecordingScheduleItemDataHandle : IDisposable
    {

        protected unsafe CRecordingScheduleItemData* m_pData;
        #region public method implementation
        public void Dispose()
        {
            Dispose(true);
            // Suppresses finalization because disposal has already released the native memory.
            GC.SuppressFinalize(this);
        }
        #endregion
        #region private method implementation
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool bDisposing)
        {
            // Disposal takes the same path regardless of the flag.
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

        protected unsafe RecordingScheduleItemDataHandle()
        {
            m_pData = (CRecordingScheduleItemData*)NativeRecord.Allocate(sizeof(CRecordingScheduleItemData), 4);
        }

        private unsafe void DisposeContext()
        {
            CRecordingScheduleItemData* p = m_pData;
            if (p != null)
            {
                // Clearing the field first makes a second Dispose find null and return without
                // freeing again.
                m_pData = null;
                // The argument list mirrors the Allocate call in the constructor.
                NativeRecord.Free(p, sizeof(CRecordingScheduleItemData), 4);
            }
        }
    }
}
