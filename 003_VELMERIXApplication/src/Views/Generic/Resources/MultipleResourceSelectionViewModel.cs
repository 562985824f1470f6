using System;
using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Generic.SelectableDataNodes;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using Microsoft.TeamFoundation.MVVM;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace VELMERIX.Application.Views.Generic.Resources
{
    /// <summary>
    /// The view-model for multiple resource selection.
    /// </summary>
    public class MultipleResourceSelectionViewModel : SelectableDataNodesViewModel
    {
        /// <summary>
        /// Keyed by server PersistentIdentifier, holding resource Identifiers. An empty set for a
        /// server means the whole server node gets selected.
        /// </summary>
        private Dictionary<Guid, SortedSet<int>> _resourcesToSelect;
        private MultiSourceBindingSource _bindingSource;
        private string _filter;


        public MultipleResourceSelectionViewModel(Dictionary<Server, List<IResource>> resourcesToSelect = null)
        {   
            // Order matters here. The lookup must exist before nodes are created, because node
            // creation reads it. The binding source must exist before Items or Filter are used.
            ResetCommand = new RelayCommand(OnReset);
            WasReseted = false;
            InitResourcesToSelect(resourcesToSelect);
            CreateNodes();
            CreateBindingSource();
        }


        /// <summary>
        /// All <see cref="DataNode"/> that were provided to show,
        /// filtered by the <see cref="Filter"/> property.
        /// </summary>
        public ObservableCollection<DataNode> Items => _bindingSource.Collection;

        /// <summary>
        /// Source filter.
        /// </summary>
        public string Filter
        {
            get { return _filter; }
            set
            {
                // SetProperty returns false for an unchanged value, which avoids refiltering.
                if (!SetProperty(ref _filter, value))
                    return;

                _bindingSource.SetFilter(_filter);
            }
        }

        /// <summary>
        /// Command for reseting selection.
        /// </summary>
        public ICommand ResetCommand { get; private set; }

        /// <summary>
        /// Flag indicating whether selection in UI was reseted.
        /// </summary>
        public bool WasReseted { get; private set; }


        /// <summary>
        /// Gets selected resource roots. Either <see cref="Server"/> or <see cref="VisualGroup"/>.
        /// </summary>
        /// <returns>List of resources.</returns>
        public Dictionary<Server, HashSet<IResource>> GetSelectedRoots()
        {
            var selectedRoots = new Dictionary<Server, HashSet<IResource>>();

            // The cast relies on CreateNodes adding only server nodes at the root.
            foreach (ServerSelectableDataNode serverNode in Children)
            {   //If server is selected, only one root can be selected
                if (serverNode.IsSelected)
                {   //Adding it to dictionary as the only resource root
                    // An empty set stands for the whole server. Callers must read it as "all
                    // sources", not "none".
                    selectedRoots[serverNode.Server] = new HashSet<IResource>();
                    continue;
                }

                var childrenRoots = new HashSet<IResource>();
                // The cast assumes every node below a server is a ResourceSelectableDataNode.
                GetSelectedRootsRecursive(serverNode.Children.Cast<ResourceSelectableDataNode>(), childrenRoots);
                
                // Servers with nothing selected are left out, so the result is empty when nothing
                // is selected.
                if (childrenRoots.Count > 0)
                    selectedRoots[serverNode.Server] = childrenRoots;
            }

            return selectedRoots;
        }



        /// <summary>
        /// Selects resources to show.
        /// </summary>
        private void InitResourcesToSelect(Dictionary<Server, List<IResource>> resourcesToSelect = null)
        {
            _resourcesToSelect = new Dictionary<Guid, SortedSet<int>>();

            if (resourcesToSelect == null)
                return;

            foreach (var kv in resourcesToSelect)
            {
                // If two Server keys share a PersistentIdentifier, the later one replaces the
                // earlier. An empty list, e.g. { serverA: [] }, preselects all of serverA.
                var resourceSet = _resourcesToSelect[kv.Key.PersistentIdentifier] = new SortedSet<int>();

                foreach (var resource in kv.Value)
                    resourceSet.Add(resource.Identifier);
            }
        }

        /// <summary>
        /// Creates <see cref="ResourceSelectableDataNode"/> for given resource.
        /// </summary>
        private ResourceSelectableDataNode CreateNode(SelectableDataNodeBase<MultipleResourceSelectionViewModel> parent, object resourceObj)
        {
            //Check if this is a visual group
            var visualGroup = resourceObj as VisualGroup;
            if (visualGroup != null)
            {   //Create data node and its children
                // The group's children are built before the group itself is checked for
                // preselection.
                var groupItem = new VisualGroupSelectableDataNode(this, visualGroup) { Parent = parent };
                CreateChildNodes(groupItem, visualGroup.Children);

                return groupItem;
            }

            var resource = resourceObj as IResource;
            // Objects that are neither groups nor resources yield null and are skipped by the
            // caller.
            return resource != null ? new ResourceSelectableDataNode(this, resource) { Parent = parent } : null;
        }

        /// <summary>
        /// Creates children nodes of given resource root recursively.
        /// </summary>
        private void CreateChildNodes(SelectableDataNodeBase<MultipleResourceSelectionViewModel> parent, System.Collections.IList children)
        {
            foreach (var child in children)
            {
                var childNode = CreateNode(parent, child);
                if (childNode == null)
                    continue;

                // An unknown server makes TryGetOrNull return null. The "== true" comparison turns
                // that into false.
                bool toSelect =
                    _resourcesToSelect.TryGetOrNull(childNode.Resource.ServerIdentifier)?.Contains(childNode.Resource.Identifier) == true;

                if (toSelect)
                {   //Select node and expand parents to make it visible
                    SelectionHelper.Select(childNode, true, false, true);
                    // Ancestors are expanded so a preselected node deep in the tree is visible
                    // when the dialog opens.
                    ExpandParents(childNode);
                }
            }
        }

        /// <summary>
        /// Creates all nodes.
        /// </summary>
        private void CreateNodes()
        {
            var resourcesService = CurrentDomain.ResolveService<ResourcesService>();
            foreach (var server in resourcesService.Servers)
            {
                // Disconnected servers and servers without a persistent identifier get no node, so
                // they never appear in GetSelectedRoots.
                if (!server.IsConnected || server.PersistentIdentifier == Guid.Empty)
                    continue;

                //Create node for server
                var serverNode = new ServerSelectableDataNode(this, server) { Parent = this };

                //Create child nodes
                CreateChildNodes(serverNode, server.RootChannelsVisualGroup.Children);
                
                //Do not allow empty server selection
                if (_resourcesToSelect.TryGetOrNull(server.PersistentIdentifier)?.Count == 0)
                    SelectItem(serverNode);
            }
        }

        /// <summary>
        /// Creates binding source.
        /// </summary>
        private void CreateBindingSource()
        {   //Create configuration
            // Items is fed from the root's Children and their descendants, filtered by Filter.
            var configuration = MultiSourceBindingSource.CreateConfiguration();

            //Children of root
            configuration.AddCollection<ISelectableDataNode>(_ => Children, false, DataNode.VisibilityType.Visible)
                         .AddCollection<ISelectableDataNode>(node => node.Children, true, DataNode.VisibilityType.Visible);

            //Apply Visibility
            configuration.AutoRank(0);

            //Create items
            _bindingSource = new MultiSourceBindingSource(configuration, null);
        }


        /// <summary>
        /// Gets selected resource roots recursively.
        /// </summary>
        /// <param name="nodes">The nodes to process.</param>
        /// <param name="selectedResources">Resources to add selected resources into. Resources are aggreagated.</param>
        private void GetSelectedRootsRecursive(IEnumerable<ResourceSelectableDataNode> nodes,
                                               HashSet<IResource> selectedResources)
        {   //Process nodes
            foreach (var node in nodes)
            {   //If node is selected, it is a root, otherwise check its children
                // A selected node is reported alone and its descendants are not visited. A
                // selected group therefore stands for all its contents.
                if (node.IsSelected)
                    selectedResources.Add(node.Resource);
                else
                    GetSelectedRootsRecursive(node.Children.Cast<ResourceSelectableDataNode>(), selectedResources);
            }
        }

        /// <summary>
        /// Called for selection reset.
        /// </summary>
        private void OnReset()
        {
            // This clears every server and resource node. WasReseted is never set back to false.
            ResetChildrenSelectionRecursive(this);
            WasReseted = true;
        }

        /// <summary>
        /// Expands all parents of given node in UI.
        /// </summary>
        /// <param name="node">The node which parents to expand.</param>
        private static void ExpandParents(ISelectableDataNode node)
        {
            // The walk climbs to the root, which is this view model. Only parents that are
            // IDataNodeItem get expanded.
            while ((node = node.Parent) != null)
            {   //Expand only nodes that are able to provide visual representation
                var item = node as IDataNodeItem;
                if (item != null)
                    item.IsNodeExpanded = true;
            }
        }

        /// <summary>
        /// Depth-first. The node passed in keeps its own selection; only its descendants are
        /// cleared.
        /// </summary>
        private static void ResetChildrenSelectionRecursive(ISelectableDataNode node)
        {
            foreach (ISelectableDataNode childNode in node.Children)
            {   //Reset selection
                childNode.IsSelected = false;
                //Traverse child nodes
                ResetChildrenSelectionRecursive(childNode);
            }
        }
    }
}
