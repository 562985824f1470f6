using System;

namespace VMS.Shared
{
    /// <summary>
    /// Owning pointer to the native information record of one network adapter.
    /// </summary>
    public class NetworkAdapterInformationHandle : IDisposable
    {
        private unsafe CNetworkAdapterInformation* m_pValue;

        /// <summary>Takes ownership of the record (at least 24 bytes: the address at 16, the mask at 20).</summary>
        public unsafe NetworkAdapterInformationHandle(CNetworkAdapterInformation* pValue)
        {
            m_pValue = pValue;
        }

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
                NativeRecord.Free(p, sizeof(CNetworkAdapterInformation), 24, 4);
            }
        }
    }
}
