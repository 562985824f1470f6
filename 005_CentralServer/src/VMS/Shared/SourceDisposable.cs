/*
 * Owns a native CSourceData record, allocating it in the constructor and freeing it once on
 * dispose by clearing the pointer first.
 */
using System;

namespace VMS.Shared
{
    public partial class SourceDisposable : IDisposable
    {
        protected unsafe CentralServer.CSourceData* m_pData = null;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                // free managed resources
                VMS_Object_Destroy();
            }
            else
            {
                // free unmanaged resources
                VMS_Object_Destroy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe SourceDisposable()
        {
            // The last argument is the byte offset of Title inside CSourceData, taken as the
            // address of that field on a null base pointer; Free repeats the same size, count and
            // offset.
            m_pData = (CentralServer.CSourceData*)NativeRecord.Allocate(sizeof(CentralServer.CSourceData), 4, (int)&((CentralServer.CSourceData*)null)->Title);
        }

        private unsafe void VMS_Object_Destroy()
        {
            CentralServer.CSourceData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CSourceData), 4, (int)&((CentralServer.CSourceData*)null)->Title);
            }
        }
    }
}
