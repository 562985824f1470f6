/*
 * Checks that a ControlPanelItemsUpdater built over control panel 600 of the server
 * TestDomain.ConnectToStandIn connects shows the panel's mode, its rows and their items in order,
 * and each row's custom data, as the panel's settings give them.
 */
using System.Linq;
using ControlPanel.Common;
using ControlPanel.Common.CustomData;
using ControlPanel.Common.Items;
using VELMERIX.Application.Services.Resources;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class ControlPanelItemsUpdaterTests
    {
        [Fact]
        public void AControlPanelOfTheStandInShowsTheRowsItsSettingsHoldWithTheServersItems()
        {
            var service = new ResourcesService();
            service.Activate();
            Server server = TestDomain.ConnectToStandIn(service, "admin");

            // GetControlPanel is typed more loosely. IsType both checks that the result is the
            // application's ControlPanel class and casts it for the updater's constructor.
            var panel = Assert.IsType<VELMERIX.Application.Services.Resources.ControlPanel>(server.GetControlPanel(600));
            using (var updater = new ControlPanelItemsUpdater(panel))
            {
                Assert.Equal(ControlPanelModeType.List, updater.ControlPanelMode);
                // The two rows keep their settings order: Hall holds the Temperature and Humidity
                // items, and Door holds one text item.
                Assert.Equal(new[] { "Hall", "Door" }, updater.ControlPanelViewItems.Select(x => x.Title));
                Assert.Equal(new[] { "Temperature", "Humidity" }, updater.ControlPanelViewItems[0].Items.Select(x => x.Title));
                Assert.IsType<ControlPanelTextItem>(updater.ControlPanelViewItems[1].Items.Single());
                // Only the first row carries numeric custom data: its backlight is on and its two
                // colour ranges end at 25 and 100. The Door row has none.
                var backlight = Assert.IsType<NumericViewItemCustomData>(updater.ControlPanelViewItems[0].CustomData);
                Assert.True(backlight.IsBacklightEnabled);
                Assert.Equal(new[] { 25.0, 100.0 }, backlight.ColorRanges.Select(x => x.MaxValue));
                Assert.Null(updater.ControlPanelViewItems[1].CustomData);
            }
        }
    }
}
