/*
 * Owns a native stop audio output record through m_pData and releases it in Destroy with
 * Module1.delete, passing a size of 4. Dispose and dtor both release it. GetData lends the raw
 * pointer to internal callers.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS.Shared
{
    public class UnmanagedStopAudioHolder : IDisposable
    {

        protected unsafe CStopAudioOutput* m_pData;

        void dtor()
        {
            Destroy();
        }

        /// <summary>
        /// Frees first, then clears m_pData. When the pointer is already null nothing is freed, so
        /// repeat disposal does nothing.
        /// </summary>
        unsafe void Destroy()
        {
            CStopAudioOutput* data = m_pData;
            if (data != (CStopAudioOutput*)null)
            {
                Module1.delete((void*)data, 4u);
                m_pData = (CStopAudioOutput*)null;
            }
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

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The pointer stays owned by this holder and is invalid once Dispose has run; callers must
        /// not free it or keep it.
        /// </summary>
        internal unsafe CStopAudioOutput* GetData()
        {
            return m_pData;
        }
    }
}
