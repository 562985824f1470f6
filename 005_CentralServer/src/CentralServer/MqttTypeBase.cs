
namespace CentralServer
{
    /// <summary>Абстрактный базовый класс клиента MQTT.</summary>
    public abstract class MqttTypeBase : MqttResourceBase
    {
        /// <summary>
        /// Every MQTT client object is created with the MQTT client type code.
        /// </summary>
        public MqttTypeBase() : base(OBJECT_TYPE.OT_MQTT_CLIENT)
        {
        }
    }
}
