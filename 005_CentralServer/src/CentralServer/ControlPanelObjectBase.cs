/*
 * Fixes the object type code at 600 for control panel resource classes.
 */
#nullable enable
namespace CentralServer
{
    public abstract class ControlPanelObjectBase : ControlPanelResourceBase
    {
        public ControlPanelObjectBase()
            : base((OBJECT_TYPE) 600)
        {
        }
    }
}
