using System.Collections.Specialized;
using VELMERIX.Common;
using Xunit;

namespace VELMERIX.Tests.VELMERIXCommon
{
    // CompositeTimelineBookmarksSource is this collection over the bookmarks of each channel's timeline.
    public class CompositeBindingCollectionTests
    {
        [Fact]
        public void HoldsTheItemsOfEachCollectionInTheOrderAdded()
        {
            var composite = new CompositeBindingCollection<string>();
            composite.AddCollection(new[] { "a1", "a2" });
            composite.AddCollection(new BindingCollection<string> { "b1" });

            Assert.Equal(new[] { "a1", "a2", "b1" }, composite);
        }

        [Fact]
        public void FollowsAChangingCollectionWithOneReset()
        {
            var second = new BindingCollection<string> { "b1" };
            var composite = new CompositeBindingCollection<string>();
            composite.AddCollection(new[] { "a1" });
            composite.AddCollection(second);
            var actions = new System.Collections.Generic.List<NotifyCollectionChangedAction>();
            composite.CollectionChanged += (sender, e) => actions.Add(e.Action);

            second.Add("b2");

            Assert.Equal(new[] { "a1", "b1", "b2" }, composite);
            Assert.Equal(NotifyCollectionChangedAction.Reset, Assert.Single(actions));
        }

        [Fact]
        public void ARemovedCollectionLeavesAndIsNoLongerFollowed()
        {
            var first = new BindingCollection<string> { "a1" };
            var composite = new CompositeBindingCollection<string>();
            composite.AddCollection(first);
            composite.AddCollection(new[] { "b1" });

            composite.RemoveCollection(first);
            first.Add("a2");

            Assert.Equal(new[] { "b1" }, composite);
        }
    }
}
