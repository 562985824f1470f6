/*
 * Fixes the object-type tag to 112 for access-control resources.
 */
using CentralServer;

namespace CentralServer
{
    public abstract class ResourceEntityBase : ResourceObjectBase7
    {
        public ResourceEntityBase()
             : base((OBJECT_TYPE)112) { }
    }
}
