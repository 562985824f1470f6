
namespace CentralServer
{
    /// <summary>Абстрактный базовый класс сервера онвиф.</summary>
    public abstract class OnvifTypeBase : OnvifResourceBase
    {
        /// <summary>
        /// Every ONVIF server object is created with the ONVIF server type code.
        /// </summary>
        public OnvifTypeBase() : base(OBJECT_TYPE.OT_ONVIF_SERVER)
        {
        }
    }
}
