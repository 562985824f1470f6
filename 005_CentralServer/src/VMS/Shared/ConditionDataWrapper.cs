/*
 * Owns one unmanaged CEventConditionData block. It is allocated in the constructor, used by the
 * condition classes through m_pData, and freed once by Dispose. Both branches of Dispose(bool)
 * free it, so the disposing flag makes no difference here.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public partial class ConditionDataWrapper: IDisposable
    {
        protected unsafe CEventConditionData* m_pData;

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

        protected unsafe ConditionDataWrapper()
        {
            // The size and the extra arguments 40 and 16 reappear unchanged in the Free call
            // below, so the two calls are edited together.
            m_pData = (CEventConditionData*)NativeRecord.Allocate(sizeof(CEventConditionData), 40, 16);
        }

        private unsafe void FreeData()
        {
            // Clearing m_pData before Free makes repeated Dispose calls do nothing.
            CEventConditionData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CEventConditionData), 40, 16);
            }
        }
    }
}
