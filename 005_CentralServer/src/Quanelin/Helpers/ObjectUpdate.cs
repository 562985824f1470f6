/*
 * One batch of changes to a set of items: added items, updated items and integer identifiers of
 * removed ones. The constructor starts the three lists empty, and Changed, Count and IsEmpty read
 * them live.
 */
using System.Collections.Generic;
using System.Linq;

namespace Quanelin.Helpers
{
    public class ObjectUpdate<ItemType>
    {
        public List<ItemType> Added
        {
            get { return m_cAddedItems; }
            set { m_cAddedItems = value; }
        }

        public List<ItemType> Updated
        {
            get { return m_cUpdatedItems; }
            set { m_cUpdatedItems = value; }
        }

        public IEnumerable<ItemType> Changed
        {
            // Concat is lazy, so the sequence yields added items first, then updated ones, reading
            // whatever the lists hold when it is enumerated.
            get { return m_cAddedItems.Concat(m_cUpdatedItems); }
        }

        public List<int> Removed
        {
            get { return m_cRemovedItemIds; }
            set { m_cRemovedItemIds = value; }
        }

        public int Count
        {
            // Removed ids count too: 2 added, 1 updated and 3 removed give 6.
            get { return m_cAddedItems.Count + m_cUpdatedItems.Count + m_cRemovedItemIds.Count; }
        }

        public bool IsEmpty
        {
            get { return Count == 0 ? true : false; }
        }

        public ObjectUpdate()
        {
            m_cAddedItems = new List<ItemType>();
            m_cUpdatedItems = new List<ItemType>();
            m_cRemovedItemIds = new List<int>();
        }

        private List<ItemType> m_cAddedItems;
        private List<ItemType> m_cUpdatedItems;
        private List<int> m_cRemovedItemIds;
    }
}
