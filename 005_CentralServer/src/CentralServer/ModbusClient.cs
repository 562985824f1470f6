
/*
 * Maps a Modbus client's server id, enabled flag, host, port and device id onto fixed offsets of
 * its native CModbusClientData record.
 */
namespace CentralServer
{
    /// <summary>Клиент модбас.</summary>
    public class ModbusClient : ModbusTypeBase, IEnableable
    {
        public unsafe int ServerId
        {
            get => *(int*)((long)m_pData + 28L);
            set => *(int*)((long)m_pData + 28L) = value;
        }

        /// <summary>
        /// Unlike the modem and MQTT flags, this one is a full 4-byte int, so only an exact 1 reads
        /// as enabled.
        /// </summary>
        public virtual unsafe bool IsEnabled
        {
            get => *(int*)((long)m_pData + 32L) == 1;
            set => *(int*)((long)m_pData + 32L) = (value ? 1 : 0);
        }

        public unsafe string Host => new string(*(char**)((long)m_pData + 36L));

        public unsafe int Port
        {
            get => *(int*)((long)m_pData + 40L);
            set => *(int*)((long)m_pData + 40L) = value;
        }


        public unsafe int DeviceId
        {
            get => *(int*)((long)m_pData + 44L);
            set => *(int*)((long)m_pData + 44L) = value;
        }
    }
}
