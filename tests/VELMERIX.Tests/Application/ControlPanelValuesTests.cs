using System.Linq;
using ControlPanel.Common.Items;
using Quanelin;
using VELMERIX.Application.Services.Resources;
using Xunit;

namespace VELMERIX.Tests.Application
{
    /// <summary>
    /// A layout's control panel tile (ControlPanelViewModel, or a video wall's
    /// ControlPanelViewPortViewModel, which Mono can't load) opens the panel with itself as the
    /// event handler and hands the values it hears to its ControlPanelItemsUpdater; the tile here
    /// stands in for it.
    /// </summary>
    public class ControlPanelValuesTests
    {
        private class Tile : IControlPanelEventHandler
        {
            public ControlPanelItemsUpdater Updater;

            public void OnUpdateReceived(ControlPanelUpdateArgs args)
            {
                Updater.UpdateItemsValues(args.Values);
            }
        }

        [Fact]
        public void TheStandInsControlPanelInALayoutShowsItsItemsValuesFromTheSettings()
        {
            var service = new ResourcesService();
            service.Activate();
            try
            {
                Server server = TestDomain.ConnectToStandIn(service, "admin");
                Layout layout = server.Layouts.Single(x => x.Title == "Building");
                var panel = Assert.IsType<VELMERIX.Application.Services.Resources.ControlPanel>(service.FindResource(layout.Sources.Single()));
                var tile = new Tile { Updater = new ControlPanelItemsUpdater(panel) };

                using (server.Domain.CreateControlPanel(panel.Identifier, tile))
                {
                    var items = tile.Updater.ControlPanelViewItems.SelectMany(x => x.Items).Cast<ControlPanelTextItem>().ToList();
                    Assert.Equal(new[] { "Temperature", "Humidity", "Door" }, items.Select(x => x.Title));
                    Assert.Equal(21.5, items[0].NumberValue);
                    Assert.Equal(21.5 + " °C", items[0].TextValue);
                    Assert.Equal(42.0, items[1].NumberValue, 6);
                    Assert.True(items[2].IsOnState);
                }
            }
            finally
            {
                service.Deactivate();
            }
        }
    }
}
