
namespace CentralServer
{
    /// <summary>Абстрактный базовый класс клиента MQTT с признаком включения.</summary>
    public abstract class EnableableMqttBase : MqttTypeBase, IEnableable
    {
        public virtual unsafe bool IsEnabled
        {
            // Only the byte value 1 reads as enabled; the setter always stores 1 or 0.
            get => *(byte*)((long)m_pData + 32L) == 1;
            set => *(byte*)((long)m_pData + 32L) = (byte)(value ? 1 : 0);
        }
    }
}
