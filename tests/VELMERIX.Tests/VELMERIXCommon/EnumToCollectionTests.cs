/*
 * Tests EnumToCollection.CreateCollection: each enum member becomes an EnumItem. Its ToString
 * gives the Display name, or the member name when there is none, while Name and GetValue keep the
 * member itself.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using VELMERIX.Common;
using Xunit;

namespace VELMERIX.Tests.VELMERIXCommon
{
    public class EnumToCollectionTests
    {
        enum Quality
        {
            [Display(Name = "Low quality")] Low,
            [Display(Name = "High quality")] High,
            Lossless
        }

        [Fact]
        public void CollectionShowsDisplayNamesAndKeepsValues()
        {
            BindingCollection<EnumItem> items = EnumToCollection.CreateCollection(typeof(Quality));

            Assert.Equal(new[] { "Low quality", "High quality", "Lossless" }, items.Select(x => x.ToString()));
            Assert.Equal(new[] { "Low", "High", "Lossless" }, items.Select(x => x.Name));
            // The items keep declaration order, so index 1 is High.
            Assert.Equal(Quality.High, EnumItem.GetValue<Quality>(items[1]));
        }
    }
}
