namespace CentralServer
{
    public abstract class SecurityZoneResourceEntityBase : SecurityZoneResourceBase
    {
        /// <summary>
        /// Fixes the object type code for security zones at 404.
        /// </summary>
        public SecurityZoneResourceEntityBase()
             : base((OBJECT_TYPE)404) { }
    }
}
