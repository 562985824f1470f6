namespace CentralServer
{
    /// <summary>
    /// RelationType class.
    /// </summary>
    public class RelationType
    {
        /// <summary>
        /// A plain managed pair with no native backing.
        /// </summary>
        ResourceType m_nParentType;
        ResourceType m_nChildType;

        /// <summary>
        /// Relation's parent resourece type.
        /// </summary>
        public ResourceType Parent
        {
            set
            {
                m_nParentType = value;
            }
            get
            {
                return m_nParentType;
            }
        }

        /// <summary>
        /// Relation's child resourece type.
        /// </summary>
        public ResourceType Child
        {
            set
            {
                m_nChildType = value;
            }
            get
            {
                return m_nChildType;
            }
        }
    }
}
