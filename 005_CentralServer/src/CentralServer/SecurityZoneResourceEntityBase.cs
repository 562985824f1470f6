/*
 * Stamps every security zone resource with object-type tag 404; SecurityZoneConfig is the concrete
 * type and reports ResourceType.Zone.
 */
namespace CentralServer
{
    public abstract class SecurityZoneResourceEntityBase : SecurityZoneResourceBase
    {
        public SecurityZoneResourceEntityBase()
             : base((OBJECT_TYPE)404) { }
    }

    /// <summary>
    /// security zone configuration resource
    /// </summary>
    public class SecurityZoneConfig : SecurityZoneResourceEntityBase
    {
        public override ResourceType Type
        {
            get { return ResourceType.Zone; }
        }
    }
}
