using System.Collections.Generic;
using VELMERIX.Controls.Behaviors;
using Xunit;

namespace VELMERIX.Tests.Controls
{
    public class CollectionViewFilterTests
    {
        class Camera
        {
            public string Title;
        }

        class TitleFilter : CollectionViewFilter<Camera>
        {
            public readonly List<string> ParsedTexts = new List<string>();

            protected override void OnTextChanged()
            {
                ParsedTexts.Add(Text);
            }

            protected override bool Filter(string text, Camera item)
            {
                return item.Title.Contains(text);
            }
        }

        [Fact]
        public void TextSelectsItemsOfTheFilteredType()
        {
            var filter = new TitleFilter();
            var gate = new Camera { Title = "Gate 1" };
            var hall = new Camera { Title = "Hall" };

            Assert.True(filter.Accepts(hall));
            Assert.True(filter.Accepts("not a camera"));

            filter.Text = "Gate";
            Assert.True(filter.Accepts(gate));
            Assert.False(filter.Accepts(hall));
            Assert.False(filter.Accepts("Gate"));

            filter.Text = "";
            Assert.True(filter.Accepts(hall));
        }

        [Fact]
        public void TextChangeIsHandledOncePerNewText()
        {
            var filter = new TitleFilter();

            filter.Text = "Gate";
            filter.Text = "Gate";
            filter.Text = null;

            Assert.Equal(new[] { "Gate", null }, filter.ParsedTexts);
        }
    }
}
