/*
 * Copies a native record that links an item and a provider to a resource id; Init fills all three
 * fields, which otherwise stay null and zero.
 */
using CentralServer;
using ClientSessions;
using VMS.Shared;

namespace Quanelin.DomainResources
{
    public class DataProviderResource
    {
        private string _itemId = null;

        private string _providerId = null;

        private int _resourceId = 0;

        internal unsafe void Init(CDataProviderResourceData* Data)
        {
            // Both the item id at 4 and the provider id at 12 are narrow 8-bit strings read
            // through sbyte*, with the resource id stored between them at 8.
            sbyte* item = (sbyte*)*(int*)((long)Data + 4);
            _itemId = new string(item);
            sbyte* provider = (sbyte*)*(int*)((long)Data + 12);
            _providerId = new string(provider);
            _resourceId = *(int*)((long)Data + 8);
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

        public string ProviderId
        {
            get
            {
                return _providerId;
            }
            set
            {
                _providerId = value;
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
    }
}
