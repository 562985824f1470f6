
/*
 * Holds an MQTT last-will message as plain managed data, either empty or copied out of a native
 * will record.
 */
namespace CentralServer
{
    public class MqttClientWill
    {
        private string _Topic;
        private string _Message;
        private MqttClientWillQoS _QoS;
        private bool _Retain;

        /// <summary>
        /// Copies the topic, the message, QoS at offset 8 and the retain flag at 12 once; later
        /// edits to this object never reach the native record.
        /// </summary>
        internal unsafe MqttClientWill(CMqttClientData.CWill* will)
        {
            char* wrtopicnum = *(char**)will;
            _Topic = new string(wrtopicnum);
            char* wrmsgnum = *(char**)((long)will + 4L);
            _Message = new string(wrmsgnum);
            _QoS = (MqttClientWillQoS)(*(int*)((long)will + 8L));
            _Retain = *(byte*)((long)will + 12L) != 0;
        }

        /// <summary>
        /// Leaves topic and message null, QoS at its zero value and Retain false.
        /// </summary>
        public MqttClientWill()
        {
        }
        public string Topic
        {
            get => _Topic;
            set => _Topic = value;
        }
        public string Message
        {
            get => _Message;
            set => _Message = value;
        }
        public MqttClientWillQoS QoS
        {
            get => _QoS;
            set => _QoS = value;
        }
        public bool Retain
        {
            get => _Retain;
            set => _Retain = value;
        }
    }
}
