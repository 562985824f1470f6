using System.Collections.Generic;

using CentralServer;
using Quanelin.Helpers;

namespace Quanelin
{
    /// <summary>Called when map configuration is updating. The event arguments of the UpdatingMapConfiguration event of the domain client.</summary>
    public class MapConfigurationUpdatingEventArgs
    {
        /// <summary>Class constructor.</summary>
        public MapConfigurationUpdatingEventArgs()
        { }

        /// <summary>Class constructor.</summary>
        /// <param name="map">Contains a map info.</param>
        public MapConfigurationUpdatingEventArgs(Map map)
        {
            // Only this constructor creates the item, resource and image lists. The parameterless
            // constructor leaves them and the map null.
            m_oMap = map;
            m_cMapItems = new List<MapItem>();
            m_cResources = new List<Resource>();
            m_cBinaryDatas = new List<BinaryData>();
        }

        /// <summary>Gets or sets a map that comtains background image and size.</summary>
        public Map Map
        {
            get { return m_oMap; }
            set { m_oMap = value; }
        }

        /// <summary>Gets or sets a collection of map items.</summary>
        public List<MapItem> Items
        {
            get { return m_cMapItems; }
            set { m_cMapItems = value; }
        }

        /// <summary>Gets or sets a collection of resources.</summary>
        public List<Resource> Resources
        {
            get { return m_cResources; }
            set { m_cResources = value; }
        }

        /// <summary>Gets or sets a collection of images.</summary>
        public List<BinaryData> BinaryDatas
        {
            get { return m_cBinaryDatas; }
            set { m_cBinaryDatas = value; }
        }

        /// <summary>Gets or sets a geo map URL.</summary>
        public string GeoMapUrl
        {
            get { return m_oGeoMapUrl; }
            set { m_oGeoMapUrl = value; }
        }

        /// <summary>Gets or sets the list of updated access control item statuses.</summary>
        public ObjectUpdate<Quanelin.DomainResources.AccessControlItemStatusValue> AccessControlItemStatuses
        {
            // Holds AccessControlItemStatusValue entries despite the property's name.
            get { return m_cAccessControlItemStatuses; }
            set { m_cAccessControlItemStatuses = value; }
        }

        /// <summary>Gets or sets the list of updated indicator statuses.</summary>
        public Quanelin.Helpers.ObjectUpdate<Quanelin.DomainResources.IndicatorStatus> IndicatorStatuses
        {
            get { return m_cIndicatorStatuses; }
            set { m_cIndicatorStatuses = value; }
        }

        /// <summary>Gets or sets the list of updated channel statuses.</summary>
        public Quanelin.Helpers.ObjectUpdate<Quanelin.DomainResources.ChannelStatus> ChannelStatuses
        {
            get { return m_cChannelStatuses; }
            set { m_cChannelStatuses = value; }
        }

        private Map m_oMap;
        private List<MapItem> m_cMapItems;
        private List<Resource> m_cResources;
        private List<BinaryData> m_cBinaryDatas;
        private string m_oGeoMapUrl;
        private ObjectUpdate<Quanelin.DomainResources.AccessControlItemStatusValue> m_cAccessControlItemStatuses;
        private Quanelin.Helpers.ObjectUpdate<Quanelin.DomainResources.IndicatorStatus> m_cIndicatorStatuses;
        private Quanelin.Helpers.ObjectUpdate<Quanelin.DomainResources.ChannelStatus> m_cChannelStatuses;
    }
}
