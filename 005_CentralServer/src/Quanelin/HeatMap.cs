using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quanelin
{
    public class HeatMap : IDisposable
    {
        /// <summary>
        /// Handle owned by this instance; it is released only when Dispose(bool) runs with
        /// disposing set to true.
        /// </summary>
        internal readonly VMS.Shared.HeatMapHandle m_pHeatMap;

        public void lva()
        {

        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false, nothing is released here and the handle is left untouched.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    ((IDisposable)m_pHeatMap).Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so the runtime is told to skip any finalizer for this
            // object.
            GC.SuppressFinalize(this);
        }
    }
}
