/*
 * Owns one unmanaged CEventScheduleItemData block. The constructor allocates it, the schedule item
 * classes read and write it through m_pData, and Dispose frees it once. After Dispose, m_pData is
 * null, so nothing may dereference it.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public partial class ScheduleItemDataWrapper: IDisposable
    {
        protected unsafe CEventScheduleItemData* m_pData;

        private void Destroy()
        {
            this.FreeData();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                this.FreeData();
            else
                this.FreeData();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object) this);
        }

        protected unsafe ScheduleItemDataWrapper()
        {
            // Unlike the other wrappers, Allocate takes only one extra argument here, and the Free
            // call in FreeData matches it.
            m_pData = (CEventScheduleItemData*)NativeRecord.Allocate(sizeof(CEventScheduleItemData), 12);
        }

        private unsafe void FreeData()
        {
            // The pointer is cleared before Free, so a repeated Dispose finds null and skips the
            // release.
            CEventScheduleItemData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CEventScheduleItemData), 12);
            }
        }
    }
}
