/*
 * Holds one parent-to-child link between two ids, read from a native record as two consecutive
 * ints or set through the properties.
 */
using CentralServer;
using ClientSessions;
using VMS.Shared;

namespace Quanelin.DomainResources
{
    public class Relation
    {
        private int _parentId;

        private int _childId;

        internal unsafe Relation(ClientSessions.CRelationData* Data)
        {
            // The parent id is the first int at offset 0, and the child id is the next one at 4.
            _parentId = *(int*)Data;
            _childId = *(int*)((long)Data + 4);
        }

        public Relation()
        {
        }

        public int ParentId
        {
            get
            {
                return _parentId;
            }
            set
            {
                _parentId = value;
            }
        }

        public int ChildId
        {
            get
            {
                return _childId;
            }
            set
            {
                _childId = value;
            }
        }
    }
}
