/*
 * RequestResultAsyncHandle owns one native asynchronous request result pointer and reports whether
 * it still holds one through an explicit bool conversion. InvestigationPlayerRequestResultAsync
 * owns such a handle and disposes it when it is itself disposed. Because Release clears the
 * pointer before Marshal.Release, the conversion returns false afterwards.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace VMS.Shared
{
    public partial class RequestResultAsyncHandle : IDisposable
    {
        unsafe private DVRArchiveInvestigation.IRequestResultAsync* m_pInterface;

        /// <summary>
        /// Being explicit, the conversion must be written as (bool)handle. A null handle reference
        /// throws NullReferenceException on the field read.
        /// </summary>
        public unsafe static explicit operator bool(RequestResultAsyncHandle handle)
        {
            if (handle.m_pInterface == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.Release();
            }
        }

        public unsafe void Release()
        {
            // The field is nulled before the release, so repeated calls drop the reference only
            // once.
            DVRArchiveInvestigation.IRequestResultAsync* p = m_pInterface;
            if (p != null)
            {
                m_pInterface = null;
                System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
            }
        }
    }
}

namespace Quanelin
{
    public class InvestigationPlayerRequestResultAsync : IDisposable
    {
        private readonly RequestResultAsyncHandle m_pRequestResultAsync;

        public void Refresh()
        {
        }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The owned handle is disposed only when disposing is true.
            if (disposing)
            {
                ((IDisposable)m_pRequestResultAsync).Dispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
