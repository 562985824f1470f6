using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
    /// <summary>
    /// Owns the native storage configuration record of a RecordingStorageConfig: the durations and
    /// eraser times as doubles, the directory array at 32 and the fallback timeout at 48.
    /// </summary>
    public class RecordingStorageConfigNativeBase : IDisposable
    {
        protected unsafe CStorageConfigData* m_pData;

        protected unsafe RecordingStorageConfigNativeBase()
        {
            m_pData = (CStorageConfigData*)NativeRecord.Allocate(sizeof(CStorageConfigData), 56);
        }

        ~RecordingStorageConfigNativeBase()
        {
            Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            CStorageConfigData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CStorageConfigData), 56);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
