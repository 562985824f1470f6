/*
 * Holds a CMailData pointer that Dispose tears down in two native steps. GetData exposes the raw
 * pointer to internal code without handing over ownership.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public class MailDataWrapper: IDisposable
    {
        protected unsafe CMailData* m_pData;

        private void Destroy()
        {
            this.FreeData();
        }

        /// <summary>
        /// Destroys the record's contents with DestroyMailData before deleting its memory, then
        /// clears the pointer so that repeated Dispose calls do nothing. A null pointer skips all
        /// three steps.
        /// </summary>
        private unsafe void FreeData()
        {
            CMailData* pmData;
            CMailData* pmDataPtr = this.m_pData;
            if (pmDataPtr != null)
            {
                pmData = pmDataPtr;
                Module1.DestroyMailData(pmData);
                Module1.delete((void*)pmData, 72u);
                this.m_pData = null;
            }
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

        internal unsafe CMailData* GetData() => this.m_pData;
    }
}
