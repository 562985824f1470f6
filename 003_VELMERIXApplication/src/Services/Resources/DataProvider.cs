/*
 * Wraps a domain data provider and the resource that describes it for the UI. Identity and type
 * come from the domain object and the title from the resource. It holds the provider's resources
 * and a grouped visual tree built over the resource's server. Configuration JSON and removal are
 * tracked with change events. Resource changes forwarded through IUpdateResourceFilter go to the
 * visual group. It also serves as a tree node, with the title as its text.
 */
using System;
using System.Windows;
using CentralServer;
using Quanelin.DomainResources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using RemoteDataProvider;
using Server = VELMERIX.Application.Services.Resources.Server;

namespace VELMERIX.Application.Services.Resources
{
    public class DataProvider : NotifyPropertyChanged, IUpdateResourceFilter, IDataNodeItem
    {
        private bool _isRemoved;
        private string? _configuration;
        /// <summary>
        /// New provider nodes start expanded.
        /// </summary>
        private bool _isNodeExpanded = true;
        
        public event EventHandler? Removed;
        public event EventHandler? ConfigurationChanged;

        public string Identifier => DomainDataProvider.ItemId;
        public Guid Type => DomainDataProvider.ProviderType;
        public string Title => ProviderResource.Title;

        public ResourceCollection Resources { get; } = new ResourceCollection();

        public GroupedResourceCollectionEx RootResourcesVisualGroup { get; }

        /// <summary>
        /// Raises ConfigurationChanged only when the JSON string actually differs, by value, from
        /// the stored one.
        /// </summary>
        public string? Configuration
        {
            get => _configuration;
            protected set
            {
                if (_configuration == value)
                {
                    return;
                }

                _configuration = value;
                OnConfigurationChanged();
            }
        }

        public DataProvider(Quanelin.DomainResources.DataProvider domainDataProvider, IResource dataProviderResource)
        {
            DomainDataProvider = domainDataProvider;
            // ProviderResource must be set before the visual group is created, because the Server
            // property reads it.
            ProviderResource = dataProviderResource ?? throw new ArgumentNullException(nameof(dataProviderResource));

            RootResourcesVisualGroup = new GroupedResourceCollectionEx(Server);

            // A weak subscription keeps the resource from holding this wrapper alive; title
            // changes are surfaced as a Title property change.
            WeakEventManager<IResource, EventArgs>.AddHandler(ProviderResource, nameof(IResource.TitleChanged),
                OnResourceTitleChanged);
        }

        public bool IsRemoved
        {
            get => _isRemoved;
            set
            {
                // Removed fires only when SetProperty reports a change and the new value is true,
                // so setting true twice raises it once.
                if (!SetProperty(ref _isRemoved, value))
                {
                    return;
                }

                if (value)
                {
                    OnRemoved();
                }
            }
        }

        public Server Server => ProviderResource.Server;

        public Quanelin.DomainResources.DataProvider DomainDataProvider { get; }

        public IResource ProviderResource { get; }

        public override string ToString() => Title;

        /// <summary>
        /// Only the configuration is refreshed from the domain object; identity stays as
        /// constructed.
        /// </summary>
        public void Update(Quanelin.DomainResources.DataProvider quanelinDataProvider)
        {
            Configuration = quanelinDataProvider.ConfigJson;
        }

        /// <summary>
        /// Removes by id from Resources and from the visual group only when the id was present in
        /// Resources.
        /// </summary>
        public void RemoveResource(int identifier)
        {
            var resource = Resources.TryGetAndRemove(identifier, null);
            if (resource != null)
            {
                RootResourcesVisualGroup.RemoveResource(resource);
            }
        }

        public void BeginUpdate()
        {
            RootResourcesVisualGroup.BeginUpdate();
        }

        public void EndUpdate()
        {
            RootResourcesVisualGroup.EndUpdate();
        }

        public void AddResource(IResource resource)
        {
            RootResourcesVisualGroup.AddResource(resource);
            // Decoder resources go into the visual group but are kept out of Resources.
            if (resource.Type != ResourceType.RESOURCE_DECODER)
                Resources.Add(resource);
        }

        public void UpdateResource(IResource resource)
        {
            RootResourcesVisualGroup.UpdateResource(resource);
        }

        /// <summary>
        /// Unlike the id overload, this one leaves Resources untouched.
        /// </summary>
        public void RemoveResource(IResource resource)
        {
            RootResourcesVisualGroup.RemoveResource(resource);
        }

        public void AddRelation(int parent, int child)
        {
            RootResourcesVisualGroup.AddRelation(parent, child);
        }

        public void RemoveRelation(int parent, int child)
        {
            RootResourcesVisualGroup.RemoveRelation(parent, child);
        }

        protected virtual void OnRemoved()
        {
            Removed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnConfigurationChanged()
        {
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnResourceTitleChanged(object? sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(Title));
        }

        bool IDataNodeItem.CanChangeNodeText => true;

        string IDataNodeItem.GetNodeText()
        {
            return Title;
        }

        string IDataNodeItem.GetNodeName()
        {
            // The node name combines the provider type GUID and the identifier.
            return $"{Type}_{Identifier}";
        }

        /// <summary>
        /// Subscribers attach directly to the resource's TitleChanged event.
        /// </summary>
        event EventHandler IDataNodeItem.NodeTextChanged
        {
            add => ProviderResource.TitleChanged += value;
            remove => ProviderResource.TitleChanged -= value;
        }

        bool IDataNodeItem.CanChangeIsNodeVisual => false;
        
        bool IDataNodeItem.IsNodeVisual => true;

        public bool IsNodeExpanded
        {
            get => _isNodeExpanded;
            set => SetProperty(ref _isNodeExpanded, value);
        }
        
        /// <summary>
        /// Node visibility is fixed, so subscribing to its change event throws.
        /// </summary>
        event EventHandler IDataNodeItem.IsNodeVisualChanged
        {
            add => throw new InvalidOperationException();
            remove => throw new InvalidOperationException();
        }
    }
}
