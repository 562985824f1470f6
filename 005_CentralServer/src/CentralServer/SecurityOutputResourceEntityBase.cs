/*
 * Stamps every security output resource with object-type tag 406; SecurityOutputConfig is the
 * concrete type and reports ResourceType.Output.
 */
namespace CentralServer
{
    public abstract class SecurityOutputResourceEntityBase : SecurityOutputResourceBase
    {
        public SecurityOutputResourceEntityBase()
             : base((OBJECT_TYPE)406) { }
    }

    /// <summary>
    /// security output configuration resource
    /// </summary>
    public class SecurityOutputConfig : SecurityOutputResourceEntityBase
    {
        public override ResourceType Type
        {
            get { return ResourceType.Output; }
        }
    }
}
