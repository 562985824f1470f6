namespace CentralServer
{
    public abstract class SecurityPartitionResourceEntityBase : SecurityPartitionResourceBase
    {
        /// <summary>
        /// Fixes the object type code for partitions at 405.
        /// </summary>
        public SecurityPartitionResourceEntityBase()
             : base((OBJECT_TYPE)405) { }
    }
}
