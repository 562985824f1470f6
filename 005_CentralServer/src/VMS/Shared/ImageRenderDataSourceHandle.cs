/*
 * Owns at most one reference to a native image render data source and releases it with
 * Marshal.Release. Attach replaces the held pointer, and Release nulls the field before releasing,
 * so the handle's own calls never release the same stored pointer twice.
 */
using System;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using ImageRendering;

namespace VMS.Shared
{
    public partial class ImageRenderDataSourceHandle : IDisposable
    {
        private unsafe IImageRenderDataSource* m_pInterface;

        private void ReleaseOnDispose()
        {
            Release();
        }

        private void ReleaseOnFinalize()
        {
            Release();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseOnDispose();
                return;
            }
            ReleaseOnFinalize();
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public unsafe ImageRenderDataSourceHandle()
        {
            m_pInterface = null;
        }

        public unsafe IImageRenderDataSource* GetPtr()
        {
            return m_pInterface;
        }

        /// <summary>
        /// The old reference is released before the new pointer is stored, and pValue is kept
        /// without an added reference, so the caller hands over its reference. Passing null just
        /// empties the handle.
        /// </summary>
        public unsafe void Attach(IImageRenderDataSource* pValue)
        {
            Release();
            m_pInterface = pValue;
        }

        public unsafe void Release()
        {
            IImageRenderDataSource* p = m_pInterface;
            if (p != null)
            {
                m_pInterface = null;
                System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
            }
        }
    }
}
