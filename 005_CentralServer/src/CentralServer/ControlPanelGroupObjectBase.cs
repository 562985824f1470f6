/*
 * Fixes the object type code at 601 for control panel groups and defines the concrete
 * ControlPanelGroup, which reports its resource type as ControlPanelGroup.
 */
#nullable enable
namespace CentralServer
{
    public abstract class ControlPanelGroupObjectBase : ControlPanelGroupResourceBase
    {
        public ControlPanelGroupObjectBase()
            : base((OBJECT_TYPE) 601)
        {
        }
    }

    /// <summary>
    /// control panel group resource
    /// </summary>
    public class ControlPanelGroup : ControlPanelGroupObjectBase
    {
        public override ResourceType Type
        {
            get { return ResourceType.ControlPanelGroup; }
        }
    }
}
