/*
 * Checks that a notification tab's FilterData survives a save and load through its data contract
 * with DataContractSerializer, and that DeepCopy gives an independent copy. SaveAndLoad writes
 * GetPersistentData to a memory stream and rewinds it. It then hands the contract it reads back to
 * a fresh FilterData through SetPersistentData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using CentralServer;
using VELMERIX.Application.Views.Layouts.Notifications.DataContracts;
using VELMERIX.Application.Views.Layouts.Notifications.Filters;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class NotificationTabFilterDataTests
    {
        // A tab keeps its filter in its data contract (GetPersistentData) and reads it back when restored.
        private static FilterData SaveAndLoad(FilterData filterData)
        {
            var serializer = new DataContractSerializer(typeof(NotificationTabDataContract.FilterDataContract));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, filterData.GetPersistentData());
            // Without rewinding, ReadObject would start at the end of what was just written.
            stream.Position = 0;

            var loaded = new FilterData();
            loaded.SetPersistentData((NotificationTabDataContract.FilterDataContract)serializer.ReadObject(stream));
            return loaded;
        }

        [Fact]
        public void ATabsFilterComesBackAsSaved()
        {
            var server = Guid.NewGuid();
            var wholeServer = Guid.NewGuid();
            // Starts from the default filter; the severity and state assertions compare against
            // its values.
            var filterData = DefaultFilterDataFactory.Create();
            // The quotes and spaces inside the text must come back unchanged.
            filterData.Text = "door \"gate 2\"";
            filterData.States.Remove(BookmarkState.Closed);
            // Channels go in as 12, 3, but the SortedSet, and so the loaded set, yields 3, 12.
            filterData.SourceFilterData.Resources[server] = new SortedSet<int> { 12, 3 };
            // An empty set, meaning the whole server, must load as empty rather than be dropped.
            filterData.SourceFilterData.Resources[wholeServer] = new SortedSet<int>();

            var loaded = SaveAndLoad(filterData);

            Assert.Equal(filterData.Text, loaded.Text);
            Assert.Equal(filterData.Severities, loaded.Severities);
            // With Closed removed, the remaining default states come back in this order.
            Assert.Equal(new List<BookmarkState> { BookmarkState.New, BookmarkState.InProgress, BookmarkState.Won }, loaded.States.ToList());
            Assert.Equal(new[] { 3, 12 }, loaded.SourceFilterData.Resources[server]);
            Assert.Empty(loaded.SourceFilterData.Resources[wholeServer]);
        }

        [Fact]
        public void AnEditedCopyLeavesTheAppliedFilterAsItWas()
        {
            var applied = DefaultFilterDataFactory.Create();
            applied.SourceFilterData.Resources[Guid.NewGuid()] = new SortedSet<int> { 1 };
            int changes = 0;
            // The copy is edited twice; the applied filter must keep its five default severities
            // and its one-channel set.
            var copy = applied.DeepCopy();
            copy.Changed += (sender, e) => changes++;

            copy.Severities.Clear();
            copy.SourceFilterData.Resources.Values.Single().Add(2);

            Assert.Equal(5, applied.Severities.Count);
            Assert.Equal(new[] { 1 }, applied.SourceFilterData.Resources.Values.Single());
            // Only one Changed event: clearing the severities raises it, while adding a channel
            // inside a server's set does not.
            Assert.Equal(1, changes);
        }
    }
}
