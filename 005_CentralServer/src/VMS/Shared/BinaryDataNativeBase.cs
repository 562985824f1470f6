/*
 * Owns the native CBinaryData block that BinaryData reads through m_pData: the constructor gets it
 * from NativeRecord.Allocate, and Dispose or the finalizer hands it back to NativeRecord.Free with
 * the same size and arguments.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
    public partial class BinaryDataNativeBase : IDisposable
    {
        unsafe protected CentralServer.CBinaryData* m_pData;
        ~BinaryDataNativeBase() {
            Dispose(false);
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            ReleaseData();
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        unsafe internal CentralServer.CBinaryData* GetData()
        {
            return m_pData;
        }

        protected unsafe BinaryDataNativeBase()
        {
            m_pData = (CentralServer.CBinaryData*)NativeRecord.Allocate(sizeof(CentralServer.CBinaryData), 40, 12);
        }

        private unsafe void ReleaseData()
        {
            CentralServer.CBinaryData* p = m_pData;
            if (p != null)
            {
                // Clearing the field before freeing turns a repeated Dispose, or a finalizer run
                // after Dispose, into a no-op.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CBinaryData), 40, 12);
            }
        }
    }
}
