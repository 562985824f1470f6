using System;
using VMS.Shared;

namespace CentralServer.Audit
{
    /// <summary>
    /// Owns the native copy of one audit log record that an AuditRecord reads its fields from.
    /// The record is allocated with the pointer and released with it.
    /// </summary>
    internal class AuditLogDataPtr : IDisposable
    {
        private unsafe CAuditLogData* m_pData;

        public unsafe AuditLogDataPtr()
        {
            m_pData = (CAuditLogData*)NativeRecord.Allocate(sizeof(CAuditLogData), 4, StringOffsets());
        }

        /// <summary>
        /// Offsets of the record's string members: the user name, the two resource titles, the
        /// three JSON texts and the remote address.
        /// </summary>
        private static unsafe int[] StringOffsets()
        {
            CAuditLogData* p = null;
            return new int[]
            {
                (int)((byte*)&p->userName - (byte*)p), (int)((byte*)&p->resTitle1 - (byte*)p), (int)((byte*)&p->resTitle2 - (byte*)p),
                (int)((byte*)&p->json1 - (byte*)p), (int)((byte*)&p->json2 - (byte*)p), (int)((byte*)&p->json3 - (byte*)p),
                (int)((byte*)&p->remote - (byte*)p),
            };
        }

        public unsafe CAuditLogData* op_MemberSelection()
        {
            return m_pData;
        }

        public unsafe CAuditLogData* op_Implicit()
        {
            return m_pData;
        }

        public unsafe void Dispose()
        {
            CAuditLogData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CAuditLogData), 4, StringOffsets());
            }
        }
    }
}
