/*
 * Stamps every security partition resource with object-type tag 405; SecurityPartitionConfig is
 * the concrete type and reports ResourceType.Partition.
 */
namespace CentralServer
{
    public abstract class SecurityPartitionResourceEntityBase : SecurityPartitionResourceBase
    {
        public SecurityPartitionResourceEntityBase()
             : base((OBJECT_TYPE)405) { }
    }

    /// <summary>
    /// security partition configuration resource
    /// </summary>
    public class SecurityPartitionConfig : SecurityPartitionResourceEntityBase
    {
        public override ResourceType Type
        {
            get { return ResourceType.Partition; }
        }
    }
}
