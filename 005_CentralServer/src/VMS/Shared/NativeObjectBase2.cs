/*
 * Owns one native CVideoWallData block. The constructor allocates it through
 * NativeRecord.Allocate, and Dispose returns it through NativeRecord.Free with the same size and
 * extra arguments. Derived video wall classes read and write fields at fixed offsets through
 * m_pData.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
    /// <summary>
    /// Owner of the native video wall data block.
    /// </summary>
    public partial class NativeObjectBase2 : IDisposable
    {
        protected unsafe CentralServer.CVideoWallData* m_pData;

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

        protected unsafe NativeObjectBase2()
        {
            // The size and extra arguments here must stay identical to those passed to
            // NativeRecord.Free in ReleaseData.
            m_pData = (CentralServer.CVideoWallData*)NativeRecord.Allocate(sizeof(CentralServer.CVideoWallData), 60, 16);
        }

        private unsafe void ReleaseData()
        {
            CentralServer.CVideoWallData* p = m_pData;
            if (p != null)
            {
                // The field is cleared before freeing, so a second Dispose finds null and does
                // nothing.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CVideoWallData), 60, 16);
            }
        }
    }
}
