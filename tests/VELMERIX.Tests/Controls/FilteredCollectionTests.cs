/*
 * Tests FilteredCollection, which shows the source items whose key matches FilterText, sorted by
 * the given comparer. It keeps following the source as items are added or removed.
 */
using System;
using System.Collections.ObjectModel;
using VELMERIX.Controls.MVVM;
using Xunit;

namespace VELMERIX.Tests.Controls
{
    public class FilteredCollectionTests
    {
        [Fact]
        public void ShowsMatchingSourceItemsInComparerOrder()
        {
            var source = new ObservableCollection<string> { "Gate B", "hall", "Gate A" };
            var items = new FilteredCollection<string>(source, x => x, StringComparer.Ordinal);

            // Ordinal comparison puts uppercase letters before lowercase ones, so "hall" sorts
            // after both gates.
            Assert.Equal(new[] { "Gate A", "Gate B", "hall" }, items);

            items.FilterText = "GATE";
            // "GATE" matches "Gate A" and "Gate B", so matching ignores case.
            Assert.Equal(new[] { "Gate A", "Gate B" }, items);

            source.Add("Gate 0");
            source.Remove("Gate B");
            // "Gate 0" is placed ahead of "Gate A" because the digit sorts before the letter.
            Assert.Equal(new[] { "Gate 0", "Gate A" }, items);

            items.FilterText = null;
            // A null filter shows every source item again.
            Assert.Equal(new[] { "Gate 0", "Gate A", "hall" }, items);
        }
    }
}
