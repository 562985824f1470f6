using System.Collections.Generic;

using Quanelin.Helpers;
using Quanelin.DomainResources;

namespace Quanelin
{
    /// <summary>
    /// One batch of domain changes. Each ObjectUpdate and list is created empty, so an untouched
    /// category reads as empty rather than null.
    /// </summary>
    public class DomainResourceUpdatingEventArgs
    {
        /// <summary>Class constructor.</summary>
        public DomainResourceUpdatingEventArgs()
        {
            m_cServers = new ObjectUpdate<Server>();
            m_cChannels = new ObjectUpdate<DomainResources.Channel>();
            m_cResources = new ObjectUpdate<Resource>();
            // Relations and archive tracks use plain added and removed lists instead of an
            // ObjectUpdate, and removed tracks are carried as whole objects.
            m_cAddedResourceRelations = new List<Relation>();
            m_cRemovedResourceRelations = new List<Relation>();
            m_cLayoutTemplates = new ObjectUpdate<Layout>();
            m_cLayouts = new ObjectUpdate<Layout>();
            m_cVideoWalls = new ObjectUpdate<VideoWall>();
            m_cExternalServices = new ObjectUpdate<ExternalService>();
            m_cExternalServiceGroups = new ObjectUpdate<ExternalServiceGroup>();
            m_cAccessControls = new ObjectUpdate<AccessControl>();
            m_cAccessControlItems = new ObjectUpdate<AccessControlItem>();
            // Item actions, item statuses, data providers and their resources use ObjectUpdate2,
            // so their removals are string ids. The other categories use integer ids.
            m_cAccessControlItemActions = new ObjectUpdate2<AccessControlItemAction>();
            m_cAccessControlItemStatuses = new ObjectUpdate2<AccessControlItemStatus>();
            m_cAccessControlItemStatusValues = new ObjectUpdate<AccessControlItemStatusValue>();
            m_cClientUnits = new ObjectUpdate<ClientUnit>();
            m_cUpdatedArchiveTracks = new List<ArchiveTrack>();
            m_cRemovedArchiveTracks = new List<ArchiveTrack>();
            m_cDataProviders = new ObjectUpdate2<DataProvider>();
            m_cDataProviderResources = new ObjectUpdate2<DataProviderResource>();
            m_cQuickAccessItems = new ObjectUpdate<QuickAccessItem>();
            m_cResourceIcons = new ObjectUpdate<ResourceIcon>();
            m_cOsdWatermarks = new ObjectUpdate<OsdWatermark>();
            m_cControlPanels = new ObjectUpdate<DomainResources.ControlPanel>();
            // Not created here, and so null until assigned: the two color dictionaries,
            // RecodingServersHosts, Features and ShareVideoPolicies. Readers must null-check them.
            m_cControlPanelItems = new ObjectUpdate<ControlPanelItem>();
        }

        /// <summary>Gets or sets the list of updated servers.</summary>
        public ObjectUpdate<Server> Servers
        {
            get { return m_cServers; }
            set { m_cServers = value; }
        }

        /// <summary>Gets or sets the list of updated channels.</summary>
        public ObjectUpdate<DomainResources.Channel> Channels
        {
            get { return m_cChannels; }
            set { m_cChannels = value; }
        }

        /// <summary>Gets or sets the list of updated resources.</summary>
        public ObjectUpdate<Resource> Resources
        {
            get { return m_cResources; }
            set { m_cResources = value; }
        }

        /// <summary>Gets or sets the list of added resource relations.</summary>
        public List<Relation> AddedResourceRelations
        {
            get { return m_cAddedResourceRelations; }
            set { m_cAddedResourceRelations = value; }
        }

        /// <summary>Gets or sets the list of removed resource relations.</summary>
        public List<Relation> RemovedResourceRelations
        {
            get { return m_cRemovedResourceRelations; }
            set { m_cRemovedResourceRelations = value; }
        }

        /// <summary>Gets or sets the list of updated layout templates.</summary>
        public ObjectUpdate<Layout> LayoutTemplates
        {
            get { return m_cLayoutTemplates; }
            set { m_cLayoutTemplates = value; }
        }

        /// <summary>Gets or sets the list of updated layouts.</summary>
        public ObjectUpdate<Layout> Layouts
        {
            get { return m_cLayouts; }
            set { m_cLayouts = value; }
        }

        /// <summary>Gets or sets the list of updated video walls.</summary>
        public ObjectUpdate<VideoWall> VideoWalls
        {
            get { return m_cVideoWalls; }
            set { m_cVideoWalls = value; }
        }

        /// <summary>Gets or sets the list of updated external services.</summary>
        public ObjectUpdate<ExternalService> ExternalServices
        {
            get { return m_cExternalServices; }
            set { m_cExternalServices = value; }
        }

        /// <summary>Gets or sets the list of updated external service groups.</summary>
        public ObjectUpdate<ExternalServiceGroup> ExternalServiceGroups
        {
            get { return m_cExternalServiceGroups; }
            set { m_cExternalServiceGroups = value; }
        }

        /// <summary>Gets or sets the list of updated client units.</summary>
        public ObjectUpdate<ClientUnit> ClientUnits
        {
            get { return m_cClientUnits; }
            set { m_cClientUnits = value; }
        }

        /// <summary>Gets or sets the list of updated access controls.</summary>
        public ObjectUpdate<AccessControl> AccessControls
        {
            get { return m_cAccessControls; }
            set { m_cAccessControls = value; }
        }

        /// <summary>Gets or sets the list of updated access control items.</summary>
        public ObjectUpdate<AccessControlItem> AccessControlItems
        {
            get { return m_cAccessControlItems; }
            set { m_cAccessControlItems = value; }
        }

        /// <summary>Gets or sets the list of updated access control item actions.</summary>
        public ObjectUpdate2<AccessControlItemAction> AccessControlItemActions
        {
            get { return m_cAccessControlItemActions; }
            set { m_cAccessControlItemActions = value; }
        }

        /// <summary>Gets or sets the list of updated access control item statuses.</summary>
        public ObjectUpdate2<AccessControlItemStatus> AccessControlItemStatuses
        {
            get { return m_cAccessControlItemStatuses; }
            set { m_cAccessControlItemStatuses = value; }
        }

        /// <summary>Gets or sets the dictionary of access control item severity colors or null.</summary>
        public Dictionary<AccessControlSeverities, System.Drawing.Color> AccessControlSeverityColorDictionary
        {
            get { return m_cAccessControlSeverityColorDictionary; }
            set { m_cAccessControlSeverityColorDictionary = value; }
        }

        /// <summary>Gets or sets the list of updated access control item status values.</summary>
        public ObjectUpdate<AccessControlItemStatusValue> AccessControlItemStatusValues
        {
            get { return m_cAccessControlItemStatusValues; }
            set { m_cAccessControlItemStatusValues = value; }
        }

        /// <summary>Gets or sets the list of updated archive tracks.</summary>
        public List<ArchiveTrack> UpdatedArchiveTracks
        {
            get { return m_cUpdatedArchiveTracks; }
            set { m_cUpdatedArchiveTracks = value; }
        }

        /// <summary>Gets or sets the list of removed archive tracks.</summary>
        public List<ArchiveTrack> RemovedArchiveTracks
        {
            get { return m_cRemovedArchiveTracks; }
            set { m_cRemovedArchiveTracks = value; }
        }

        /// <summary>Gets or sets a list of recoding servers hosts.</summary>
        public List<string> RecodingServersHosts
        {
            get { return m_cRecodingServersHosts; }
            set { m_cRecodingServersHosts = value; }
        }

        /// <summary>Gets or sets the central server features.</summary>
        public ServerFeatures? Features
        {
            get { return m_udtFeatures; }
            set { m_udtFeatures = value; }
        }

        /// <summary>Gets or sets the dictionary of severity color values or null.</summary>
        public Dictionary<CentralServer.Severity, System.Drawing.Color> SeverityColorDictionary
        {
            get { return m_cSeverityColorDictionary; }
            set { m_cSeverityColorDictionary = value; }
        }

        /// <summary>Gets or sets a list of updated data providers.</summary>
        public ObjectUpdate2<DataProvider> DataProviders
        {
            get { return m_cDataProviders; }
            set { m_cDataProviders = value; }
        }

        /// <summary>Gets or sets a list of updated data provider resources.</summary>
        public ObjectUpdate2<DataProviderResource> DataProviderResources
        {
            get { return m_cDataProviderResources; }
            set { m_cDataProviderResources = value; }
        }

        /// <summary>Gets or sets the updated quick access items.</summary>
        public ObjectUpdate<QuickAccessItem> QuickAccessItems
        {
            get { return m_cQuickAccessItems; }
            set { m_cQuickAccessItems = value; }
        }

        /// <summary>Gets or sets the list of updated resource icons.</summary>
        public ObjectUpdate<ResourceIcon> ResourceIcons
        {
            get { return m_cResourceIcons; }
            set { m_cResourceIcons = value; }
        }

        /// <summary>Gets or sets the list of OSD watermark settings.</summary>
        public ObjectUpdate<OsdWatermark> OsdWatermarks
        {
            get { return m_cOsdWatermarks; }
            set { m_cOsdWatermarks = value; }
        }

        /// <summary>Gets or sets the media archive sharing policies.</summary>
        public ShareVideoPolicies ShareVideoPolicies
        {
            get { return m_cShareVideoPolicies; }
            set { m_cShareVideoPolicies = value; }
        }

        /// <summary>Gets or sets the list of updated control panels.</summary>
        public ObjectUpdate<DomainResources.ControlPanel> ControlPanels
        {
            get { return m_cControlPanels; }
            set { m_cControlPanels = value; }
        }

        /// <summary>Gets or sets the list of updated control panel items.</summary>
        public ObjectUpdate<ControlPanelItem> ControlPanelItems
        {
            get { return m_cControlPanelItems; }
            set { m_cControlPanelItems = value; }
        }

        private ObjectUpdate<Server> m_cServers;
        private ObjectUpdate<DomainResources.Channel> m_cChannels;
        private ObjectUpdate<Resource> m_cResources;
        private List<Relation> m_cAddedResourceRelations;
        private List<Relation> m_cRemovedResourceRelations;
        private ObjectUpdate<Layout> m_cLayoutTemplates;
        private ObjectUpdate<Layout> m_cLayouts;
        private ObjectUpdate<VideoWall> m_cVideoWalls;
        private ObjectUpdate<ExternalService> m_cExternalServices;
        private ObjectUpdate<ExternalServiceGroup> m_cExternalServiceGroups;
        private ObjectUpdate<ClientUnit> m_cClientUnits;
        private ObjectUpdate<AccessControl> m_cAccessControls;
        private ObjectUpdate<AccessControlItem> m_cAccessControlItems;
        private ObjectUpdate2<AccessControlItemAction> m_cAccessControlItemActions;
        private ObjectUpdate2<AccessControlItemStatus> m_cAccessControlItemStatuses;
        private Dictionary<AccessControlSeverities, System.Drawing.Color> m_cAccessControlSeverityColorDictionary;
        private ObjectUpdate<AccessControlItemStatusValue> m_cAccessControlItemStatusValues;
        private List<ArchiveTrack> m_cUpdatedArchiveTracks;
        private List<ArchiveTrack> m_cRemovedArchiveTracks;
        private List<string> m_cRecodingServersHosts;
        private ServerFeatures? m_udtFeatures;
        private Dictionary<CentralServer.Severity, System.Drawing.Color> m_cSeverityColorDictionary;
        private ObjectUpdate2<DataProvider> m_cDataProviders;
        private ObjectUpdate2<DataProviderResource> m_cDataProviderResources;
        private ObjectUpdate<QuickAccessItem> m_cQuickAccessItems;
        private ObjectUpdate<ResourceIcon> m_cResourceIcons;
        private ObjectUpdate<OsdWatermark> m_cOsdWatermarks;
        private ShareVideoPolicies m_cShareVideoPolicies;
        private ObjectUpdate<DomainResources.ControlPanel> m_cControlPanels;
        private ObjectUpdate<ControlPanelItem> m_cControlPanelItems;
    }
}
