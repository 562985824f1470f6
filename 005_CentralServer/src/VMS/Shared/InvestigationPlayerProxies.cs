/*
 * Two handle classes each own one native interface pointer for an investigation player: one for
 * the player interface and one for a managed-handler wrapper. Each starts with a null pointer.
 * Release is reached from either Dispose path; it clears the field and then drops one reference
 * through Marshal.Release. InvestigationPlayerHandle also lends out the raw pointer through
 * GetPtr.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace VMS.Shared
{
    public partial class InvestigationPlayerHandle : IDisposable
    {
        unsafe private Srv.IInvestigationPlayer* m_pInterface;

        public unsafe InvestigationPlayerHandle()
        {
            m_pInterface = null;
        }

        /// <summary>
        /// No reference is added, so the pointer is usable only until this handle releases it, and
        /// callers must not release it themselves.
        /// </summary>
        public unsafe Srv.IInvestigationPlayer* GetPtr()
        {
            return m_pInterface;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Either value of disposing releases the pointer, so the same cleanup runs on both
            // call paths.
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.Release();
            }
            return;
        }

        public unsafe void Release()
        {
            // Copying to a local and nulling the field before the release makes a second Release
            // do nothing.
            Srv.IInvestigationPlayer* p = m_pInterface;
            if (p != null)
            {
                m_pInterface = null;
                System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
            }
        }
    }

    public partial class ManagedInvestigationPlayerHandle : IDisposable
    {
        /// <summary>
        /// Released with Marshal.Release, which needs the wrapper to start with an IUnknown layout.
        /// </summary>
        unsafe private Quanelin.IManagedInvestigationPlayerHandlerWrapper* m_pInterface;

        public unsafe ManagedInvestigationPlayerHandle()
        {
            m_pInterface = null;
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
            return;
        }

        public unsafe void Release()
        {
            Quanelin.IManagedInvestigationPlayerHandlerWrapper* p = m_pInterface;
            if (p != null)
            {
                m_pInterface = null;
                System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
            }
        }
    }
}
