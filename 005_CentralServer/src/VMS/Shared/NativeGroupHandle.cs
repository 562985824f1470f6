/*
 * Owns the native recording group record. The constructor allocates it, and Dispose frees it and
 * leaves m_pData null.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using CentralServer;

namespace VMS.Shared
{
    public partial class NativeGroupHandle : IDisposable
    {
        protected unsafe CRecordingGroupData* m_pData;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            ReleaseGroupData();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe NativeGroupHandle()
        {
            m_pData = (CRecordingGroupData*)NativeRecord.Allocate(sizeof(CRecordingGroupData), 4, 16);
        }

        private unsafe void ReleaseGroupData()
        {
            CRecordingGroupData* p = m_pData;
            if (p != null)
            {
                // Clearing the field before Free means a second Dispose finds null and does
                // nothing, so the record is never freed twice.
                m_pData = null;
                // The size and the two extra arguments match the Allocate call in the constructor;
                // keep them in step.
                NativeRecord.Free(p, sizeof(CRecordingGroupData), 4, 16);
            }
        }
    }
}
