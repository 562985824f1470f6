/*
 * Owns one unmanaged CEventData block. The constructor allocates it, the event classes read and
 * write it through m_pData, and Dispose releases it. Once disposed, m_pData is null and properties
 * that dereference it must not be called.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public partial class EventDataWrapper: IDisposable
    {
        protected unsafe CEventData* m_pData;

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
        /// Hands out the raw pointer; ownership stays with this wrapper.
        /// </summary>
        internal unsafe CEventData* GetData() => this.m_pData;

        protected unsafe EventDataWrapper()
        {
            // The Free call in FreeData repeats this size and these extra arguments exactly.
            m_pData = (CEventData*)NativeRecord.Allocate(sizeof(CEventData), 32, 16);
        }

        private unsafe void FreeData()
        {
            // m_pData is set to null before Free, so a second Dispose skips the release.
            CEventData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CEventData), 32, 16);
            }
        }
    }
}
