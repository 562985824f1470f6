using System.Collections.Generic;
using System.Linq;
using System.Windows;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts;
using Xunit;
using Layout = VELMERIX.Application.Services.Resources.Layout;
using Resource = VELMERIX.Application.Services.Resources.Resource;

namespace VELMERIX.Tests.Application
{
    public class VideoWallLayoutsTests
    {
        [Fact]
        public void AServerLayoutTakesTheDomainGridPlacesAndShownResources()
        {
            var layout = new Layout(null);
            layout.Update(new Quanelin.DomainResources.Layout
            {
                Identifier = 4,
                Title = "Entrance",
                RowCount = 1,
                ColumnCount = 2,
                ViewPorts = new List<Quanelin.DomainResources.LayoutViewPort>
                {
                    new Quanelin.DomainResources.LayoutViewPort { ObjectId = 12, Rect = new Rect(0, 0, 0.5, 1) },
                    new Quanelin.DomainResources.LayoutViewPort { ObjectId = 0, Rect = new Rect(0.5, 0, 0.5, 1) }
                }
            });

            Assert.Equal("Entrance", layout.Title);
            Assert.Equal(2, layout.ColumnCount);
            Assert.Equal(new[] { new Rect(0, 0, 0.5, 1), new Rect(0.5, 0, 0.5, 1) }, layout.ViewPorts);
            Assert.Equal(12, layout.Sources[0].ResourceIdentifier);
            Assert.True(layout.Sources[1].IsEmpty);
        }

        [Fact]
        public void AGroupPoppedUpGetsTheSmallestSquareGridOfItsResourcesWithoutSubgroups()
        {
            var group = new VisualGroup("Lobby", VisualGroupType.Default);
            for (int i = 1; i <= 5; i++)
                group.Children.Add(new Resource { Identifier = i, Title = "Camera " + i });
            group.Children.Add(new VisualGroup(9, "Stairs", VisualGroupType.Default, false));

            Layout layout = LayoutFactory.CreateLayout(group);

            Assert.Equal("Lobby", layout.Title);
            Assert.Equal(3, layout.ColumnCount);
            Assert.Equal(2, layout.RowCount);
            Assert.Equal(new Rect(1.0 / 3, 0.5, 1.0 / 3, 0.5), layout.ViewPorts[4]);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 0 }, layout.Sources.Select(x => x.ResourceIdentifier));

            Layout empty = LayoutFactory.CreateLayout(new VisualGroup("Empty", VisualGroupType.Default));
            Assert.Single(empty.ViewPorts);
            Assert.True(empty.Sources[0].IsEmpty);
        }
    }
}
