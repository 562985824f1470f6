/*
 * Owns one unmanaged CActionData block. The constructor allocates it through NativeRecord, the
 * derived action classes read and write it through m_pData, and Dispose frees it. After disposal
 * m_pData is null, so no property that dereferences it may be used.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public partial class ActionDataWrapper: IDisposable
    {
        protected unsafe CActionData* m_pData;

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

        /// <summary>
        /// Returns the raw pointer without handing over ownership; this wrapper still frees it on
        /// Dispose.
        /// </summary>
        internal unsafe CActionData* GetData() => this.m_pData;

        protected unsafe ActionDataWrapper()
        {
            m_pData = (CActionData*)NativeRecord.Allocate(sizeof(CActionData), 32, 16);
        }

        private unsafe void FreeData()
        {
            // The pointer is cleared before Free is called, so a second Dispose finds null and
            // does nothing.
            CActionData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CActionData), 32, 16);
            }
        }
    }
}
