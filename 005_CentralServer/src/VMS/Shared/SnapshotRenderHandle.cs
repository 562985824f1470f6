/*
 * Owns one reference to a native IShapshotRender interface and gives it back once. Dispose,
 * Dispose(bool) and the finalizer all end in Release, which clears the field before calling
 * Marshal.Release, so whichever runs second finds null and does nothing.
 */
using System;
using ImageRendering;

namespace VMS.Shared
{
    public partial class SnapshotRenderHandle : IDisposable
    {
        private unsafe IShapshotRender* m_pInterface;

        public unsafe SnapshotRenderHandle()
        {
            m_pInterface = null;
        }

        ~SnapshotRenderHandle()
        {
            Release();
        }

        /// <summary>
        /// Returns the raw pointer without adding a reference; the handle keeps ownership, so the
        /// pointer is invalid after Release.
        /// </summary>
        public unsafe IShapshotRender* GetPtr()
        {
            return m_pInterface;
        }

        public void Dispose()
        {
            Release();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    Release();
                }
            }
            else
            {
                Release();
            }
        }

        public unsafe void Release()
        {
            IShapshotRender* p = m_pInterface;
            if (p != null)
            {
                m_pInterface = null;
                System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
            }
        }
    }
}
