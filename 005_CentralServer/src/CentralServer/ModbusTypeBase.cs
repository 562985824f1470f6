
namespace CentralServer
{
    /// <summary>Абстрактный базовый класс клиента модбас.</summary>
    public abstract class ModbusTypeBase : ModbusResourceBase
    {
        /// <summary>
        /// Every Modbus client object is created with the Modbus client type code.
        /// </summary>
        public ModbusTypeBase() : base(OBJECT_TYPE.OT_MODBUS_CLIENT)
        {
        }
    }
}
