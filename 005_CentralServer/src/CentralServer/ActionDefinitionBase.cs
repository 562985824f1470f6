/*
 * Fixes the object type of every action object to OBJECT_TYPE.ACTION.
 */
using VMS.Shared;

namespace CentralServer
{
    public abstract class ActionDefinitionBase: ActionResourceBase
    {
        public ActionDefinitionBase()
          : base(OBJECT_TYPE.ACTION)
        {
        }
    }
}
