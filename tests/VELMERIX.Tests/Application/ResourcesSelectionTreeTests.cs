/*
 * Tests ResourcesSelectionTreeViewModel, which keeps a set of selected objects over a tree whose
 * titles and children come from its Scheme. When every child of a node is selected, the node
 * stands in the selection for them. Most tests build a tree of the private Folder type with plain
 * strings as leaves. One test builds the tree over a connected server's channels and checks nodes
 * as a user would. The order is always scheme, then selection, then roots, because SetSelection
 * after SetRoots throws InvalidOperationException.
 */
using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Generic.Resources;
using VELMERIX.Application.Views.Generic.SelectableDataNodes;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class ResourcesSelectionTreeTests
    {
        /// <summary>
        /// A minimal tree node: Name gives the title and Items gives the children, which may be
        /// strings or other Folders.
        /// </summary>
        private class Folder
        {
            public Folder(string name, params object[] items)
            {
                Name = name;
                Items = items.ToList();
            }

            public string Name { get; }

            public List<object> Items { get; }
        }

        // The selection dialog: its scheme, the kept selection first, then the roots.
        private static ResourcesSelectionTreeViewModel Tree(IEnumerable<object> selected, bool ignoreRootSelection, params Folder[] roots)
        {
            // Titles and Children tell the tree how to label and expand each type. Strings have no
            // Children entry and act as leaves.
            var tree = new ResourcesSelectionTreeViewModel { IgnoreRootSelection = ignoreRootSelection };
            tree.Scheme.Titles.Add<Folder>(x => x.Name);
            tree.Scheme.Children.Add<Folder>(x => x.Items);
            tree.SetSelection(selected.ToList());
            tree.SetRoots(roots);
            return tree;
        }

        [Fact]
        public void AKeptChannelIsSelectedAloneAndAGroupWhoseChannelsAreAllKeptStandsForThem()
        {
            var cameras = new Folder("cameras", "c1", "c2");
            var doors = new Folder("doors", "d1", "d2");
            var server = new Folder("server", cameras, doors);

            // c1 is only half of cameras, so it stays itself. d1 and d2 are all of doors, so doors
            // replaces them. The server is not selected because c2 is not.
            var selection = Tree(new object[] { "c1", "d1", "d2" }, false, server).GetSelection();

            Assert.True(selection.SetEquals(new object[] { "c1", doors }));
        }

        [Fact]
        public void WithRootSelectionIgnoredAKeptRootGivesNothingButItsChannelsStillCount()
        {
            var provider = new Folder("provider", "a", "b");

            // With IgnoreRootSelection the kept root itself is dropped, and selecting it does not
            // turn into its children either.
            Assert.Empty(Tree(new object[] { provider }, true, provider).GetSelection());
            // Both children are still returned as themselves, not folded into the ignored root.
            // They are sorted because the returned set has no order.
            Assert.Equal(new object[] { "a", "b" }, Tree(new object[] { "a", "b" }, true, provider).GetSelection().OrderBy(x => x).ToArray());
        }

        /// <summary>
        /// The events filter's channels dialog over the stand-in's server, with the scheme of ChannelsSelectionViewModel
        /// (it doesn't load here), as the user checks its nodes.
        /// </summary>
        [Fact]
        public void CheckingAChannelOrTheServerSelectsAndUncheckingAChannelLeavesTheOthersButNotTheServer()
        {
            var service = new ResourcesService();
            service.Activate();
            TestDomain.Use(service);
            try
            {
                Server server = TestDomain.ConnectToStandIn(service, "admin");
                var tree = new ResourcesSelectionTreeViewModel();
                tree.Scheme.Titles.Add<IResource>(x => x.Title);
                // A Server's children come from its root channels group, and any nested
                // VisualGroup expands to its own children.
                tree.Scheme.Children.Add<Server>(x => x.RootChannelsVisualGroup.Children);
                tree.Scheme.Children.Add<VisualGroup>(x => x.Children);
                tree.SetSelection(new object[0]);
                tree.SetRoots(service.ConnectedServers);
                ISelectableDataNode serverNode = Assert.Single(tree.Children);
                ISelectableDataNode channel1 = serverNode.Children.First(x => x.Content == server.Channels[0]);
                ISelectableDataNode channel2 = serverNode.Children.First(x => x.Content == server.Channels[1]);

                tree.ApplyCheckBoxState(channel1, true);
                Assert.Equal(new object[] { server.Channels[0] }, tree.GetSelection());
                // With one of the server's channels checked, the server's box is undetermined,
                // which is returned as null.
                Assert.Null(tree.DetermineCheckBoxState(serverNode, out _));

                tree.ApplyCheckBoxState(serverNode, true);
                // Checking the server makes it stand for all its channels, so the selection holds
                // only the server while each channel node shows as selected.
                Assert.Equal(new object[] { server }, tree.GetSelection());
                Assert.True(channel2.IsSelected);

                // Unchecking one channel breaks the server's full set, so the server is replaced
                // by the channels that are still checked.
                tree.ApplyCheckBoxState(channel1, false);
                HashSet<object> selection = tree.GetSelection();
                Assert.DoesNotContain(server, selection);
                Assert.DoesNotContain(server.Channels[0], selection);
                Assert.Contains(server.Channels[1], selection);
            }
            finally
            {
                service.Deactivate();
            }
        }

        [Fact]
        public void ResetClearsTheSelectionAndSelectionAfterRootsIsRefused()
        {
            var server = new Folder("server", "c1");
            var tree = Tree(new object[] { "c1" }, false, server);

            tree.ResetSelection();

            Assert.Empty(tree.GetSelection());
            Assert.Throws<System.InvalidOperationException>(() => tree.SetSelection(new object[0]));
        }

        [Fact]
        public void AKeptResourceThatNoRootReachesStaysSelectedUntilReset()
        {
            // "gone" matches no node, yet GetSelection still returns it alongside c1.
            var tree = Tree(new object[] { "c1", "gone" }, false, new Folder("server", "c1", "c2"));

            Assert.True(tree.GetSelection().SetEquals(new object[] { "c1", "gone" }));

            tree.ResetSelection();

            Assert.Empty(tree.GetSelection());
        }
    }
}
