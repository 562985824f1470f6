using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Views.Generic.Resources;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class ResourcesSelectionTreeTests
    {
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

            var selection = Tree(new object[] { "c1", "d1", "d2" }, false, server).GetSelection();

            Assert.True(selection.SetEquals(new object[] { "c1", doors }));
        }

        [Fact]
        public void WithRootSelectionIgnoredAKeptRootGivesNothingButItsChannelsStillCount()
        {
            var provider = new Folder("provider", "a", "b");

            Assert.Empty(Tree(new object[] { provider }, true, provider).GetSelection());
            Assert.Equal(new object[] { "a", "b" }, Tree(new object[] { "a", "b" }, true, provider).GetSelection().OrderBy(x => x).ToArray());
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
    }
}
