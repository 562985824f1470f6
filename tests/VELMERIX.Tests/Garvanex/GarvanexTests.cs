/*
 * Tests three Garvanex helpers: Xml encoding and decoding, icon ids and descriptions from
 * ImageHelpers, and the list-change events of UiBindingList.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Garvanex;
using Garvanex.Infrastructure.Bindings;
using Garvanex.Infrastructure.Utilities;
using Xunit;

namespace VELMERIX.Tests.Garvanex
{
    public class GarvanexTests
    {
        [Fact]
        public void XmlEncodeEscapesMarkupAndDecodeReadsItBack()
        {
            var encoded = Xml.XmlEncode("Tom & \"Jerry\" <cats>");

            // Ampersand and angle brackets are escaped, while the quotes are left as they are.
            Assert.Equal("Tom &amp; \"Jerry\" &lt;cats&gt;", encoded);
            Assert.Equal("Tom & \"Jerry\" <cats>", Xml.XmlDecode(encoded));
            // Only the text before the first markup is decoded.
            Assert.Equal("a & b", Xml.XmlDecode("a &amp; b<tail/>"));
        }

        [Fact]
        public void IconIdsFollowTheEnumValueAndFindTheirDescription()
        {
            // The id is built from the enum value; ImageType.Server gives "_2".
            Assert.Equal("_2", ImageHelpers.GetId(ImageType.Server));

            var server = ImageHelpers.GetIconDescription(ImageHelpers.GetId(ImageType.Server));
            Assert.Equal("Server", server.Name);
            Assert.Equal(new[] { "Recording server", "Storage" }, server.Keywords);
            Assert.True(ImageHelpers.IsUiSelectable(server.Id));

            // EventsActions has a description with no name and no keywords, and such an icon is
            // not offered for selection.
            var unnamed = ImageHelpers.GetIconDescription(ImageHelpers.GetId(ImageType.EventsActions));
            Assert.Null(unnamed.Name);
            Assert.Empty(unnamed.Keywords);
            Assert.False(ImageHelpers.IsUiSelectable(unnamed.Id));
            // An id that belongs to no icon gives null.
            Assert.Null(ImageHelpers.GetIconDescription("_99999"));
        }

        [Fact]
        public void MoveRaisesOneItemMovedAndAddRangeOneReset()
        {
            var list = new UiBindingList<string>(new List<string> { "a", "b", "c" });
            var changes = new List<ListChangedEventArgs>();
            list.ListChanged += (s, e) => changes.Add(e);

            // Moving "a" from index 0 to 2 raises exactly one ItemMoved event carrying both
            // indices.
            list.Move(0, 2);

            Assert.Equal(new[] { "b", "c", "a" }, list);
            var moved = Assert.Single(changes);
            Assert.Equal(ListChangedType.ItemMoved, moved.ListChangedType);
            Assert.Equal(0, moved.OldIndex);
            Assert.Equal(2, moved.NewIndex);

            changes.Clear();
            // A move to the same index raises nothing. AddRange raises a single Reset rather than
            // one event per item, and it leaves RaiseListChangedEvents on afterwards.
            list.Move(1, 1);
            list.AddRange(new[] { "d", "e" });

            Assert.Equal(ListChangedType.Reset, Assert.Single(changes).ListChangedType);
            Assert.Equal(5, list.Count);
            Assert.True(list.RaiseListChangedEvents);
        }
    }
}
