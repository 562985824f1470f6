
/*
 * Maps an MQTT client's connection settings onto fixed offsets of its native CMqttClientData
 * record. Strings are copied out on each read and have no setters, while numbers and enums are
 * read and written in place.
 */
namespace CentralServer
{
    /// <summary>Клиент MQTT.</summary>
    public class MqttClient : EnableableMqttBase
    {
        public unsafe int ServerId
        {
            get => *(int*)((long)m_pData + 28L);
            set => *(int*)((long)m_pData + 28L) = value;
        }


        public unsafe string BrokerHost => new string(*(char**)((long)m_pData + 36L));
        public unsafe int BrokerPort
        {
            get => *(int*)((long)m_pData + 40L);
            set => *(int*)((long)m_pData + 40L) = value;
        }


        public unsafe string Username => new string(*(char**)((long)m_pData + 44L));

        public unsafe string Password => new string(*(char**)((long)m_pData + 48L));

        public unsafe string Cert => new string(*(char**)((long)m_pData + 52L));

        /// <summary>
        /// Casts are unchecked, so stored values outside the enum come back as undefined members.
        /// </summary>
        public unsafe MqttSslProtocolVersion SslProtocolVersion
        {
            get => (MqttSslProtocolVersion)(*(int*)((long)m_pData + 56L));
            set => *(int*)((long)m_pData + 56L) = (int)value;
        }

        public unsafe string ClientName => new string(*(char**)((long)m_pData + 60L));

        public unsafe MqttProtocolVersion ProtocolVersion
        {
            get => (MqttProtocolVersion)(*(int*)((long)m_pData + 64L));
            set => *(int*)((long)m_pData + 64L) = (int)value;
        }

        public unsafe int KeepAliveSeconds
        {
            get => *(int*)((long)m_pData + 68L);
            set => *(int*)((long)m_pData + 68L) = value;
        }

        public unsafe MqttClientWill GetLastWill()
        {
            CMqttClientData* pData = this.m_pData;
            // The byte at 88 says whether a will is present. If it is zero the method returns
            // null; otherwise the will data at offset 72 goes through Module1.GetOptionalMqttWill
            // and is copied into a new MqttClientWill.
            var result = ((*(byte*)((long)pData + 88L) != 0) ? new MqttClientWill(Module1.GetOptionalMqttWill((std.NativeWillData*)((long)pData + 72L))) : null);
            return result;
        }

        public unsafe bool CleanSession
        {
            // Written as 1 or 0, but any non-zero byte reads as true.
            get => *(byte*)((long)m_pData + 92L) != 0;
            set => *(byte*)((long)m_pData + 92L) = (byte)(value ? 1u : 0u);
        }

    }
}
