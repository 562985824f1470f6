/*
 * Copies a native data provider record into managed fields: item id, resource id, provider type
 * GUID and configuration JSON. Until Init runs, the properties hold only their defaults of null,
 * zero and Guid.Empty.
 */
using System;
using System.Runtime.InteropServices;
using CentralServer;
using ClientSessions;
using VMS.Shared;

namespace Quanelin.DomainResources
{
    public class DataProvider
    {
        private Guid _providerType = Guid.Empty;

        private string _itemId = null;

        private int _resourceId = 0;

        private string _configJson = null;

        internal unsafe void Init(CDataProviderData* Data)
        {
            // The item id is a narrow string of 8-bit chars, read through sbyte* and decoded by
            // the string constructor, unlike the wide configuration string at 28.
            sbyte* item = (sbyte*)*(int*)((long)Data + 4);
            _itemId = new string(item);
            _resourceId = *(int*)((long)Data + 8);
            // The GUID is stored inline at offset 12 and fills 16 bytes up to 28, where the
            // configuration pointer sits; Conversion.FromGUID turns it into a System.Guid.
            var type = VMS.Shared.Conversion.FromGUID((_GUID*)((long)Data + 12));
            _providerType = type;
            char* config = (char*)*(int*)((long)Data + 28);
            _configJson = new string(config);
        }

        public Guid ProviderType
        {
            get
            {
                return _providerType;
            }
            set
            {
                _providerType = value;
            }
        }

        public string ItemId
        {
            get
            {
                return _itemId;
            }
            set
            {
                _itemId = value;
            }
        }

        public int ResourceId
        {
            get
            {
                return _resourceId;
            }
            set
            {
                _resourceId = value;
            }
        }

        public string ConfigJson
        {
            get
            {
                return _configJson;
            }
            set
            {
                _configJson = value;
            }
        }
    }
}
