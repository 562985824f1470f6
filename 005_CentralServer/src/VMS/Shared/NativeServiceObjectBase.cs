/*
 * Owns one native CExternalServiceData block. It is allocated in the constructor and freed on
 * Dispose with the same argument list. ExternalService and its base classes address fields inside
 * it by offset through m_pData. GetData hands the raw pointer to code in the same assembly, and
 * that pointer is null once the object is disposed.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
    /// <summary>
    /// Owner of the native external service data block.
    /// </summary>
    public partial class NativeServiceObjectBase : IDisposable
    {
        protected unsafe CentralServer.CExternalServiceData* m_pData;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            ReleaseData();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal unsafe CentralServer.CExternalServiceData* GetData()
        {
            return m_pData;
        }

        protected unsafe NativeServiceObjectBase()
        {
            // These arguments must match the NativeRecord.Free call exactly. The offsets 32, 60
            // and 92 are the ones ExternalService reads as string pointers.
            m_pData = (CentralServer.CExternalServiceData*)NativeRecord.Allocate(sizeof(CentralServer.CExternalServiceData), 108, 16, 32, 60, 92);
        }

        private unsafe void ReleaseData()
        {
            CentralServer.CExternalServiceData* p = m_pData;
            if (p != null)
            {
                // Nulling m_pData first makes repeated Dispose calls harmless and leaves GetData
                // returning null afterwards.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CExternalServiceData), 108, 16, 32, 60, 92);
            }
        }
    }
}
