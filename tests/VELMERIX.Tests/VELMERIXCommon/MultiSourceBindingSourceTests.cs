/*
 * Tests MultiSourceBindingSource building a DataNode tree from nested BindingCollections and
 * following their changes and a text filter. Group is a minimal IDataNodeItem whose text is its
 * title; its IsNodeVisual setter raises IsNodeVisualChanged, so the tree can react to a group
 * being hidden. Show writes the nodes as text, with children in parentheses, so one string
 * captures the whole tree shape. CreateChannelsTree configures the levels, and the tests then
 * change the source collections and compare strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELMERIX.Common;
using Xunit;

namespace VELMERIX.Tests.VELMERIXCommon
{
    public class MultiSourceBindingSourceTests
    {
        private class Group : IDataNodeItem
        {
            /// <summary>
            /// Groups start visible, so they show as their own nodes until hidden.
            /// </summary>
            private bool _isNodeVisual = true;

            public Group(string title, params object[] children)
            {
                Title = title;
                Children = new BindingCollection<object>(children);
            }

            public string Title { get; }
            public BindingCollection<object> Children { get; }
            public bool CanChangeNodeText => false;
            public string GetNodeText() => Title;
            public string GetNodeName() => Title;
            /// <summary>
            /// The text never changes, so the event accessors keep no handlers.
            /// </summary>
            public event EventHandler NodeTextChanged { add { } remove { } }
            public bool CanChangeIsNodeVisual => true;
            public event EventHandler IsNodeVisualChanged;
            public bool IsNodeExpanded { get; set; }

            public bool IsNodeVisual
            {
                get => _isNodeVisual;
                set { _isNodeVisual = value; IsNodeVisualChanged?.Invoke(this, EventArgs.Empty); }
            }
        }

        private static string Show(IEnumerable<DataNode> nodes)
        {
            // A leaf shows only its text; a node with children shows them recursively inside
            // parentheses, separated by spaces.
            return string.Join(" ", nodes.Select(x => x.Children.Count == 0 ? x.Text : x.Text + "(" + Show(x.Children) + ")"));
        }

        // Servers, each server's root group children, then groups nested to any depth, as the
        // channels pane builds its tree.
        private static MultiSourceBindingSource CreateChannelsTree(BindingCollection<Group> servers)
        {
            var configuration = MultiSourceBindingSource.CreateConfiguration();
            // The levels are the servers, then each server's Children, then the Children of any
            // Group below. The as-cast gives null for a camera string, so cameras have no
            // children.
            configuration.AddCollection(x => servers, false, DataNode.VisibilityType.Server)
                .AddCollection(x => x.Children, false)
                .AddCollection(x => (x as Group)?.Children, true);
            configuration.AutoRank();
            return new MultiSourceBindingSource(configuration);
        }

        [Fact]
        public void TreeFollowsTheCollectionsAndHiddenGroupsGiveTheirPlaceToTheirChildren()
        {
            var inner = new Group("Inner", "cam3");
            var hall = new Group("Hall", "cam1", new Group("Floor", inner));
            var servers = new BindingCollection<Group> { new Group("S1", hall, "cam2") };
            var source = CreateChannelsTree(servers);

            // Groups nest to any depth below the server's own children.
            Assert.Equal("S1(Hall(cam1 Floor(Inner(cam3))) cam2)", Show(source.Collection));

            inner.Children.Add("cam4");
            servers.Add(new Group("S2"));
            // Additions to an inner collection and to the server list both show without rebuilding
            // the source.
            Assert.Equal("S1(Hall(cam1 Floor(Inner(cam3 cam4))) cam2) S2", Show(source.Collection));

            hall.IsNodeVisual = false;
            // With Hall hidden, its children take its place directly under S1, in front of cam2.
            Assert.Equal("S1(cam1 Floor(Inner(cam3 cam4)) cam2) S2", Show(source.Collection));

            servers.RemoveAt(0);
            // Removing a server drops its whole subtree.
            Assert.Equal("S2", Show(source.Collection));
        }

        [Fact]
        public void FilterKeepsFoundNodesWithTheirParentsAndWhatIsBelowThem()
        {
            var servers = new BindingCollection<Group>
            {
                new Group("Hall server", new Group("Hall", "cam1", "cam2"), "door"),
                new Group("Yard server", "gate"),
            };
            var source = CreateChannelsTree(servers);

            source.SetFilter("HALL");
            // The server's own text is not searched: it only heads what is found below it.
            Assert.Equal("Hall server(Hall(cam1 cam2))", Show(source.Collection));

            source.SetFilter("cam2");
            // Only the matching camera stays, with its parents; its sibling cam1 is dropped.
            Assert.Equal("Hall server(Hall(cam2))", Show(source.Collection));

            source.SetFilter(null);
            // A null filter restores the full tree.
            Assert.Equal("Hall server(Hall(cam1 cam2) door) Yard server(gate)", Show(source.Collection));
        }
    }
}
