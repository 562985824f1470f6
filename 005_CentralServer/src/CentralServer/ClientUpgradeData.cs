/*
 * Holds the host, package URL and package version for a client upgrade, either copied out of a
 * native upgrade response or left empty for the caller to fill in through the setters.
 */
using System;

namespace CentralServer
{
    public class ClientUpgradeData
    {
        private string _host;
        private string _packageUrl;
        private string _packageVersion;

        internal unsafe ClientUpgradeData(CClientUpgradeResponse* Response)
        {
            // The response starts with three consecutive string pointers at offsets 0, 4 and 8;
            // each is copied into a managed string here, so the object no longer depends on the
            // native response after construction.
            char* pt = (char*)*(int*)Response;
            _host = new string(pt);
            char* pt2 = (char*)*(int*)((nint)Response + 4);
            _packageUrl = new string(pt2);
            char* pt3 = (char*)*(int*)((nint)Response + 8);
            _packageVersion = new string(pt3);
        }

        public ClientUpgradeData()
        {
            // Empty strings rather than null, so a freshly built instance returns empty text until
            // a setter changes it.
            var value = string.Empty;
            _host = value;
            var value2 = string.Empty;
            _packageUrl = value2;
            var value3 = string.Empty;
            _packageVersion = value3;
        }

        public string Host
        {
            get
            {
                return _host;
            }
            set
            {
                _host = value;
            }
        }

        public string PackageUrl
        {
            get
            {
                return _packageUrl;
            }
            set
            {
                _packageUrl = value;
            }
        }

        public string PackageVersion
        {
            get
            {
                return _packageVersion;
            }
            set
            {
                _packageVersion = value;
            }
        }
    }

}
