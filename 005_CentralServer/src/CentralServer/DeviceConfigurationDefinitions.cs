/*
 * Holds one channel count, with a single definition flag whose value 1 parallels that property.
 */
using System;

namespace CentralServer
{
    public class DeviceConfigurationDefinitions
    {
        [Flags]
        public enum DefinitionFlags
        {
            ChannelCount = 1
        }

        Int32 m_iChannelCount;

        public Int32 ChannelCount
        {
            get
            {
                return m_iChannelCount;
            }
            set
            {
                m_iChannelCount = value;
            }
        }
    }
}
