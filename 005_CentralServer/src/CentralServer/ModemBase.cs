
/*
 * Fixes the object type of every modem resource to OT_GSM_MODEM.
 */
namespace CentralServer
{
    /// <summary>Абстрактный базовый класс модема.</summary>
    public abstract class ModemBase : ResourceObjectBase5
    {
        public ModemBase() : base(OBJECT_TYPE.OT_GSM_MODEM)
        {
        }
    }
}
