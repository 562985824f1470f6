/*
 * Reads an external service record: the base Init takes the shared resource header, then the type,
 * the search criteria with its data version, and the configuration string come from fixed offsets
 * and are kept as managed copies.
 */
using CentralServer;
using ClientSessions;
using VMS.Shared;

namespace Quanelin.DomainResources
{
    public class ExternalService : Resource
    {
        private string _type = null;

        private string _criteria = null;

        private int _criteriaDataVersion = 0;

        private string _configuration = null;

        internal unsafe void Init(ClientSessions.CExternalServiceData* Data)
        {
            // The header is read first by the base Init, using the same pointer cast to the common
            // resource record.
            Init((CentralServer.CResourceData*)Data);
            char* type = (char*)*(int*)((long)Data + 28);
            _type = new string(type);
            // The version at 60 belongs with the criteria text at 56; the configuration pointer is
            // further on at 68, and the words between are not read.
            char* searchCriteria = (char*)*(int*)((long)Data + 56);
            _criteria = new string(searchCriteria);
            _criteriaDataVersion = *(int*)((long)Data + 60);
            char* config = (char*)*(int*)((long)Data + 68);
            _configuration = new string(config);
        }

        public string ExternalServiceType
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public string SearchCriteria
        {
            get
            {
                return _criteria;
            }
            set
            {
                _criteria = value;
            }
        }

        public int SearchCriteriaDataVersion
        {
            get
            {
                return _criteriaDataVersion;
            }
            set
            {
                _criteriaDataVersion = value;
            }
        }

        public string Configuration
        {
            get
            {
                return _configuration;
            }
            set
            {
                _configuration = value;
            }
        }
    }
}
