/*
 * Fixes the object type of every condition object to OBJECT_TYPE.EVENT_CONDITION.
 */
using VMS.Shared;

namespace CentralServer
{
    public abstract class ConditionDefinitionBase: ConditionResourceBase
    {
        public ConditionDefinitionBase()
          : base(OBJECT_TYPE.EVENT_CONDITION)
        {
        }
    }
}
