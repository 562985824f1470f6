using System;

namespace VMS.Shared
{
    /// <summary>
    /// Holder of the native heat map behind a Quanelin.HeatMap, held by value as its sibling
    /// handles hold their interface: Dispose releases the pointer once, and an empty holder has
    /// nothing to release.
    /// </summary>
    public struct HeatMapHandle : IDisposable
    {
        private unsafe void* m_pInterface;

        public void Dispose()
        {
            Release();
        }

        public unsafe void Release()
        {
            void* p = m_pInterface;
            if (p != null)
            {
                m_pInterface = null;
                System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
            }
        }
    }
}
