/*
 * Fixes the object type to ControlPanelItem for control panel items and adds a read-only
 * ObjectVersion, taken from the int at offset 8 of the native record next to the id at offset 4.
 */
#nullable enable
namespace CentralServer
{
    public abstract partial class VersionedControlPanelItemBase : ControlPanelItemBase
    {
        protected VersionedControlPanelItemBase()
          : base(OBJECT_TYPE.ControlPanelItem)
        {
        }

        public virtual unsafe int ObjectVersion
        {
            get
            {
                return *(int*) ((byte*) this.m_pData + 8);
            }
        }
    }
}
