using CentralServer;

namespace Quanelin.DomainResources
{
    /// <summary>
    /// Base of the domain resources: the id, title and type that every resource record starts
    /// with. Init copies them from the shared resource part of the record; the derived classes
    /// then read their own fields.
    /// </summary>
    public class Resource
    {
        private int _identifier;

        private string _title = null;

        private ResourceType _type;

        public Resource()
        {
        }

        protected Resource(ResourceType type)
        {
            _type = type;
        }

        internal unsafe void Init(CentralServer.CResourceData* Data)
        {
            _identifier = Data->_Id;
            _title = new string(Data->_ResourceName);
            _type = (ResourceType)Data->_ResourceType;
        }

        internal unsafe void Init(ClientSessions.CResourceData* Data)
        {
            Init((CentralServer.CResourceData*)Data);
        }

        public int Identifier
        {
            get
            {
                return _identifier;
            }
            set
            {
                _identifier = value;
            }
        }

        /// <summary>
        /// The same as Identifier.
        /// </summary>
        public int Id => _identifier;

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        public ResourceType Type
        {
            get
            {
                return _type;
            }
            protected set
            {
                _type = value;
            }
        }
    }
}
