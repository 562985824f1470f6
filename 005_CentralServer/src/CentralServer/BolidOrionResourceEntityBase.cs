/*
 * Fixes the object-type tag to 113 for every Bolid Orion resource.
 */
namespace CentralServer
{
    public abstract class BolidOrionResourceEntityBase : BolidOrionResourceBase
    {
        public BolidOrionResourceEntityBase()
             : base((OBJECT_TYPE)113) { }
    }
}
