using System;

namespace VMS.Shared
{
    /// <summary>
    /// Owning pointer to the native information record of one network adapter.
    /// </summary>
    public class NetworkAdapterInformationHandle : IDisposable
    {
        private unsafe CNetworkAdapterInformation* m_pValue;

        public static unsafe implicit operator CNetworkAdapterInformation*(NetworkAdapterInformationHandle handle)
        {
            return handle.m_pValue;
        }

        public unsafe void Dispose()
        {
            CNetworkAdapterInformation* p = m_pValue;
            if (p != null)
            {
                m_pValue = null;
                // The adapter title is the string at 4, as NetworkAdapterInformation reads it.
                NativeRecord.Free(p, sizeof(CNetworkAdapterInformation), 8, 4);
            }
        }
    }
}
