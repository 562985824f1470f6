/*
 * Reads an external service group record: after the shared header, the type string is copied, and
 * a single permission word at offset 32 is tested bit by bit to set the live, search and manage
 * permissions.
 */
using System.Runtime.InteropServices;
using CentralServer;
using ClientSessions;
using VMS.Shared;

namespace Quanelin.DomainResources
{
    public class ExternalServiceGroup : Resource
    {
        private string _type = null;

        private bool _livePermitted = false;

        private bool _searchPermitted = false;

        private bool _manageServicePermitted = false;

        internal unsafe void Init(CExternalServiceGroupData* Data)
        {
            Init((CentralServer.CResourceData*)Data);
            char* type = (char*)*(int*)((long)Data + 28);
            _type = new string(type);
            // Three single-bit masks on the same word: 128 is bit 7 (live), 131072 bit 17 (search)
            // and 67108864 bit 26 (manage); for example a word of 0x20080 sets live and search but
            // not manage.
            var livePermitted = (*(int*)((long)Data + 32) & 128) != 0 ? 1 : 0;
            _livePermitted = livePermitted != 0;
            var searchPermitted = (*(int*)((long)Data + 32) & 131072) != 0 ? 1 : 0;
            _searchPermitted = searchPermitted != 0;
            var managePermitted = (*(int*)((long)Data + 32) & 67108864) != 0 ? 1 : 0;
            _manageServicePermitted = managePermitted != 0;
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

        public bool IsLivePermitted { 
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _livePermitted;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _livePermitted = value;
            }
        }

        public bool IsSearchPermitted { 
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _searchPermitted;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _searchPermitted = value;
            }
        }

        /// <summary>
        /// Backed by _manageServicePermitted, the bit 26 result from Init.
        /// </summary>
        public bool IsManageServiceTagsPermitted { 
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _manageServicePermitted;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _manageServicePermitted = value;
            }
        }
    }
}
