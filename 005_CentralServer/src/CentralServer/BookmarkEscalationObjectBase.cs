/*
 * Fixes the object type code at 700 for bookmark escalation resource classes.
 */
#nullable enable
namespace CentralServer
{
    public abstract class BookmarkEscalationObjectBase : BookmarkEscalationResourceBase
    {
        public BookmarkEscalationObjectBase()
            : base((OBJECT_TYPE) 700)
        {
        }
    }
}
