/*
 * Stamps every door resource with object-type tag 111; DoorConfig is the concrete door type and
 * reports ResourceType.Door.
 */
namespace CentralServer
{
    public abstract class DoorResourceEntityBase : DoorResourceBase
    {
        public DoorResourceEntityBase()
             : base((OBJECT_TYPE)111) { }
    }

    /// <summary>
    /// door configuration resource
    /// </summary>
    public class DoorConfig : DoorResourceEntityBase
    {
        public override ResourceType Type
        {
            get { return ResourceType.Door; }
        }
    }
}
