/*
 * Holds one native map item record, allocated in the constructor by NativeRecord.Allocate and
 * released on disposal by NativeRecord.Free with matching arguments. MapItemObjectBase and MapItem
 * work on it through m_pData. GetData lends the raw pointer to internal code, and that pointer is
 * only good while the handle is undisposed.
 */
using System;
using CentralServer;

namespace VMS.Shared
{
    public partial class MapItemDataHandle : IDisposable
    {

        protected unsafe CMapItemData* m_pData;
        #region public method implementation
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because the record has already been freed.
            GC.SuppressFinalize(this);
        }
        #endregion
        #region private method implementation
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool bDisposing)
        {
            // The disposing flag does not change the outcome; both paths free the record.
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
        internal unsafe CMapItemData* GetData()
            => m_pData;
        #endregion

        protected unsafe MapItemDataHandle()
        {
            m_pData = (CMapItemData*)NativeRecord.Allocate(sizeof(CMapItemData), 36, 28);
        }

        private unsafe void DisposeContext()
        {
            CMapItemData* p = m_pData;
            if (p != null)
            {
                // Clearing m_pData first means a second Dispose sees null and skips the Free call.
                m_pData = null;
                // The arguments must match the Allocate call exactly, or Free would be given a
                // different layout.
                NativeRecord.Free(p, sizeof(CMapItemData), 36, 28);
            }
        }
    }
}
