using System.Collections.Generic;

namespace Quanelin.Helpers
{
    /// <summary>
    /// Class that generalize other classes that define updates.
    /// </summary>
    public class ObjectUpdate2<ItemType>
    {
        /// <summary>Gets or sets a list of added resources.</summary>
        public List<ItemType> Added
        {
            get { return m_cAddedItems; }
            set { m_cAddedItems = value; }
        }

        /// <summary>Gets or sets a list of updated resources.</summary>
        public List<ItemType> Updated
        {
            get { return m_cUpdatedItems; }
            set { m_cUpdatedItems = value; }
        }

        /// <summary>Gets or sets a list of identifiers of removed resources.</summary>
        public List<string> Removed
        {
            get { return m_cRemovedItemIds; }
            set { m_cRemovedItemIds = value; }
        }

        /// <summary>Class constructor.</summary>
        public ObjectUpdate2()
        {
            m_cAddedItems = new List<ItemType>();
            m_cUpdatedItems = new List<ItemType>();
            m_cRemovedItemIds = new List<string>();
        }


        private List<ItemType> m_cAddedItems;
        private List<ItemType> m_cUpdatedItems;
        private List<string> m_cRemovedItemIds;
    }
}
