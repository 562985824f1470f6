/*
 * Tests how client-side Layouts are built: one filled from a server layout, and one generated by
 * LayoutFactory from a visual group of resources.
 */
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
        public void AServerLayoutsViewPortOfNoResourceIsEmpty()
        {
            var service = new ResourcesService();
            // The service is activated and registered before the connection is made, and
            // deactivated in finally so a failing assertion still releases it.
            service.Activate();
            TestDomain.Use(service);
            try
            {
                var layout = new Layout(TestDomain.ConnectToStandIn(service, "admin"));
                // The single viewport names object 0, and the layout turns it into one empty
                // source.
                layout.Update(new Quanelin.DomainResources.Layout
                {
                    ViewPorts = new List<Quanelin.DomainResources.LayoutViewPort> { new Quanelin.DomainResources.LayoutViewPort { ObjectId = 0 } }
                });

                Assert.True(layout.Sources.Single().IsEmpty);
            }
            finally
            {
                service.Deactivate();
            }
        }

        [Fact]
        public void AGroupPoppedUpGetsTheSmallestSquareGridOfItsResourcesWithoutSubgroups()
        {
            var group = new VisualGroup("Lobby", VisualGroupType.Default);
            for (int i = 1; i <= 5; i++)
                group.Children.Add(new Resource { Identifier = i, Title = "Camera " + i });
            // The subgroup gets no tile, so only the five cameras are placed.
            group.Children.Add(new VisualGroup(9, "Stairs", VisualGroupType.Default, false));

            Layout layout = LayoutFactory.CreateLayout(group);

            Assert.Equal("Lobby", layout.Title);
            // Five tiles fit in 3 columns by 2 rows, which is 6 cells; the spare sixth cell gets
            // resource identifier 0.
            Assert.Equal(3, layout.ColumnCount);
            Assert.Equal(2, layout.RowCount);
            // ViewPorts are fractions of the layout. Index 4, the fifth tile, is row 1 and column
            // 1 with three columns, so it starts at x = 1/3, y = 0.5 and measures 1/3 by 0.5.
            Assert.Equal(new Rect(1.0 / 3, 0.5, 1.0 / 3, 0.5), layout.ViewPorts[4]);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 0 }, layout.Sources.Select(x => x.ResourceIdentifier));

            // A group with no resources still gets one viewport, holding an empty source.
            Layout empty = LayoutFactory.CreateLayout(new VisualGroup("Empty", VisualGroupType.Default));
            Assert.Single(empty.ViewPorts);
            Assert.True(empty.Sources[0].IsEmpty);
        }
    }
}
