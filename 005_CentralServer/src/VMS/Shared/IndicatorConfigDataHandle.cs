/*
 * Owns one natively allocated indicator configuration record for the lifetime of the handle. The
 * constructor allocates it through NativeRecord.Allocate, and Dispose releases it through
 * NativeRecord.Free with the same size and extra arguments. Subclasses reach the record through
 * m_pData, which is null after disposal.
 */
using System;
using CentralServer;

namespace VMS.Shared
{
    public partial class IndicatorConfigDataHandle : IDisposable
    {

        protected unsafe CIndicatorConfigData* m_pData;
        #region public method implementation
        public void Dispose()
        {
            Dispose(true);
            // Disposal already freed the native record, so no finalizer run is needed for this
            // object.
            GC.SuppressFinalize(this);
        }
        #endregion
        #region private method implementation
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool bDisposing)
        {
            // Both branches perform the same release, so the native record is freed whether
            // disposal comes from Dispose or from another call with false.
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

        protected unsafe IndicatorConfigDataHandle()
        {
            m_pData = (CIndicatorConfigData*)NativeRecord.Allocate(sizeof(CIndicatorConfigData), 56, 16);
        }

        private unsafe void DisposeContext()
        {
            CIndicatorConfigData* p = m_pData;
            if (p != null)
            {
                // The pointer is cleared before Free, so a second Dispose finds null and does
                // nothing instead of freeing the record twice.
                m_pData = null;
                // The size and extra arguments must match those passed to Allocate in the
                // constructor.
                NativeRecord.Free(p, sizeof(CIndicatorConfigData), 56, 16);
            }
        }
    }
}
