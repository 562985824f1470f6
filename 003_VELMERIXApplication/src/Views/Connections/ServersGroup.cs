using System;
using System.Collections.Generic;
using System.Windows;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Controls;

namespace VELMERIX.Application.Views.Connections
{
    /// <summary>
    /// A group of servers shown as one expandable node in the tree. A new group gets a fresh
    /// Identifier unless one is assigned later.
    /// </summary>
    public class ServersGroup
    {
        public string Title { get; set; }

        public bool IsExpanded { get; set; }

        public List<Server> Servers { get; set; } = new List<Server>();

        public Guid Identifier { get; set; } = Guid.NewGuid();
    }

    /// <summary>
    /// A comparer that compares group objects by title.
    /// </summary>
    public class ServersGroupByTitleComparer : Comparer<ServersGroup>
    {
        public static readonly ServersGroupByTitleComparer Default =
            new ServersGroupByTitleComparer();

        public override int Compare(ServersGroup x, ServersGroup y)
        {
            // Natural order through the Windows shell comparison: digit runs compare as numbers,
            // so "Group 2" sorts before "Group 10".
            return NativeMethods.StrCmpLogicalW(x.Title, y.Title);
        }
    }

    /// <summary>
    /// A view model providing tree list view with the servers and their groups.
    /// </summary>
    public class ServersTreeListViewModel : ITreeModel
    {
        /// <summary>
        /// Both lists are kept by reference, not copied, so later changes to them show after
        /// OnModelUpdated.
        /// </summary>
        public ServersTreeListViewModel(List<Server> servers, List<ServersGroup> serversGroups)
        {
            Servers = servers;
            ServersGroups = serversGroups;
        }

        ///<inheritdoc />
        public System.Collections.IEnumerable GetChildren(object parent)
        {
            var parentGroup = parent as ServersGroup;
            // A null parent is the root. Groups are yielded before ungrouped servers, so they list
            // first. Any other non-group parent, such as a server, yields nothing.
            if (parent == null)
            {
                // If parent is null then it is the root. Return all groups and ungrouped servers.
                foreach (var group in ServersGroups)
                {
                    yield return group;
                }

                foreach (var server in Servers)
                {
                    yield return server;
                }
            }
            else if (parentGroup != null)
            {
                // Return all servers in the group.
                foreach (var server in parentGroup.Servers)
                {
                    yield return server;
                }
            }
        }

        ///<inheritdoc />
        public bool HasChildren(object parent)
        {
            var parentGroup = parent as ServersGroup;
            // An empty group reports no children, so it shows no expander.
            if (parentGroup != null && parentGroup.Servers.Count > 0)
                return true;
            return false;
        }

        ///<inheritdoc />
        public bool IsExpanded(object parent)
        {
            var parentGroup = parent as ServersGroup;
            if (parentGroup != null && parentGroup.IsExpanded)
                return true;
            return false;
        }

        ///<inheritdoc />
        public void SetIsExpanded(object parent, bool isExpanded)
        {
            var parentGroup = parent as ServersGroup;
            // Expansion state lives on the group object; calls for servers are ignored.
            if (parentGroup != null)
            {
                parentGroup.IsExpanded = isExpanded;
            }
        }

        ///<inheritdoc />
        public event EventHandler ModelUpdated;

        /// <summary>
        /// Notifies the view that its model was updated.
        /// </summary>
        public void OnModelUpdated()
        {
            ModelUpdated?.Invoke(this, EventArgs.Empty);
        }

        private List<ServersGroup> ServersGroups { get; }

        private List<Server> Servers { get; }
    }
}
