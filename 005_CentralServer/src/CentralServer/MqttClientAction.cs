/*
 * Holds an MQTT client action's topic, text template and quality-of-service level. The values come
 * once from a native record through the internal constructor. After that the properties work on
 * managed fields only, and nothing here writes them back.
 */
#nullable enable
namespace CentralServer
{
    public class MqttClientAction
    {
        private string m_szTopic;
        private string m_szTextTemplate;
        private MqttClientWillQoS m_WillQoS;

        /// <summary>
        /// Reads the topic pointer at offset 0, the text pointer at 4 and the QoS as an int at 8,
        /// which is cast to MqttClientWillQoS without a range check; null pointers give empty
        /// strings.
        /// </summary>
        internal unsafe MqttClientAction(EventActionParameters.CMqttClientActionParameters* d)
        {
            char* pTopic = *(char**)d;
            this.m_szTopic = new string(pTopic);
            char* pText = *(char**)((byte*)d + 4);
            this.m_szTextTemplate = new string(pText);
            this.m_WillQoS = (MqttClientWillQoS)(*(int*)((byte*)d + 8));
        }

        public MqttClientAction()
        {
        }

        public string Topic
        {
            get
            {
                return this.m_szTopic;
            }
            set
            {
                this.m_szTopic = value;
            }
        }

        public string Text
        {
            get
            {
                return this.m_szTextTemplate;
            }
            set
            {
                this.m_szTextTemplate = value;
            }
        }

        public MqttClientWillQoS QoS
        {
            get
            {
                return this.m_WillQoS;
            }
            set
            {
                this.m_WillQoS = value;
            }
        }
    }
}
