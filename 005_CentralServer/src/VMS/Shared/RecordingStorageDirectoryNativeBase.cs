using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
    /// <summary>
    /// Owns the 24-byte native storage directory record of a RecordingStorageDirectory: the path
    /// string at 0, the user name string at 8 and the password string at 12.
    /// </summary>
    public class RecordingStorageDirectoryNativeBase : IDisposable
    {
        protected unsafe CStorageDirectoryData* m_pData;

        protected unsafe RecordingStorageDirectoryNativeBase()
        {
            m_pData = (CStorageDirectoryData*)NativeRecord.Allocate(sizeof(CStorageDirectoryData), 24, 0, 8, 12);
        }

        ~RecordingStorageDirectoryNativeBase()
        {
            Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            CStorageDirectoryData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CStorageDirectoryData), 24, 0, 8, 12);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
