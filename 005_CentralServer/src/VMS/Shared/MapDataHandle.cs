/*
 * Owns one native map record, which the constructor allocates through NativeRecord.Allocate and
 * disposal returns through NativeRecord.Free with identical arguments. Map classes derive from it
 * and use m_pData directly. Internal callers can borrow the raw pointer through GetData, and that
 * pointer is valid only until disposal.
 */
using System;
using CentralServer;

namespace VMS.Shared
{
    public partial class MapDataHandle : IDisposable
    {

        protected unsafe CMapData* m_pData;
        #region public method implementation
        public void Dispose()
        {
            Dispose(true);
            // The record has just been freed, so the runtime is told to skip finalization for this
            // object.
            GC.SuppressFinalize(this);
        }
        #endregion
        #region private method implementation
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool bDisposing)
        {
            // Either value of bDisposing leads to the same release of the native record.
            if (bDisposing)
            {
                unsafe
                {
                    DisposeContext();
                }
            }
            else
            {
                unsafe
                {
                    DisposeContext();
                }
            }
        }
        #endregion
        #region internal interface implementation
        internal unsafe CMapData* GetData()
            => m_pData;
        #endregion

        protected unsafe MapDataHandle()
        {
            m_pData = (CMapData*)NativeRecord.Allocate(sizeof(CMapData), 32, 16, 28);
        }

        private unsafe void DisposeContext()
        {
            CMapData* p = m_pData;
            if (p != null)
            {
                // Nulling the pointer before Free turns a repeated Dispose into a no-op.
                m_pData = null;
                // Uses the same size and extra arguments as the Allocate call in the constructor.
                NativeRecord.Free(p, sizeof(CMapData), 32, 16, 28);
            }
        }
    }
}
