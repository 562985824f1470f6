/*
 * Owns the native layout record that the layout classes read through m_pData. The constructor
 * allocates it with NativeRecord.Allocate, and Destroy releases it with NativeRecord.Free, passing
 * the same size and extra arguments both times. Dispose and dtor both end in Destroy.
 */
using System;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public partial class UnmanagedLayoutHolder : IDisposable
    {

        protected unsafe CLayoutData* m_pData;

        void dtor()
        {
            Destroy();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                Destroy();
            }
        }

        /// <summary>
        /// Suppresses finalization once the record has been released.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        protected unsafe UnmanagedLayoutHolder()
        {
            m_pData = (CLayoutData*)NativeRecord.Allocate(sizeof(CLayoutData), 56, 16);
        }

        /// <summary>
        /// Clearing m_pData before freeing makes repeat calls from Dispose or dtor do nothing
        /// instead of freeing twice.
        /// </summary>
        private unsafe void Destroy()
        {
            CLayoutData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CLayoutData), 56, 16);
            }
        }
    }
}
