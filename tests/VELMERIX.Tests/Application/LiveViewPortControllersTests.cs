/*
 * Checks the per-tile controllers of a live view port against a channel's permitted capabilities
 * and the tile's stored data contracts. Each test builds a Channel through ChannelPermitting and
 * gives the controllers a DataContractsStorage through SetPersistentData. It then reads IsEnabled,
 * IsAvailable or the toggle state. The PTZ tests show that a later Channel.Update reaches a
 * controller that already exists, and that PtzToggleViewModel never lets optical and digital PTZ
 * be on at once.
 */
using Quanelin;
using Quanelin.Serialization;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using ViewPortRendering;
using Xunit;
using Channel = VELMERIX.Application.Services.Resources.Channel;

namespace VELMERIX.Tests.Application
{
    public class LiveViewPortControllersTests
    {
        /// <summary>
        /// Builds a resource Channel by pushing a domain channel through Update, the same path a
        /// later permission change takes. The PTZ test repeats identifier 7 and the title in its
        /// second update, so only the capabilities differ.
        /// </summary>
        private static Channel ChannelPermitting(ChannelCapabilities capabilities)
        {
            var channel = new Channel();
            channel.Update(new Quanelin.DomainResources.Channel { Identifier = 7, Title = "Gate", PermittedCapabilities = capabilities });
            return channel;
        }

        /// <summary>
        /// Wraps one contract in a fresh storage, as a tile's saved data would hold it. Each
        /// controller reads its own contract type out of the storage.
        /// </summary>
        private static DataContractsStorage Stored<T>(T contract) where T : class
        {
            var storage = new DataContractsStorage();
            storage.Add(contract);
            return storage;
        }

        [Fact]
        public void PtzControlsComeBackOnOnlyWhereTheUserMayUseTheChannelsPtzAndGoOffWhenThePermissionGoes()
        {
            var permitted = ChannelPermitting(ChannelCapabilities.ControlPtzFlags | ChannelCapabilities.InputAudio);
            var controller = new ChannelPtzController(permitted);
            // An empty storage carries no contract, so the controller stays off.
            controller.SetPersistentData(new DataContractsStorage());
            Assert.False(controller.IsEnabled);
            controller.SetPersistentData(Stored(new ChannelPtzControllerDataContract { IsEnabled = true }));
            Assert.True(controller.IsEnabled);
            // Capabilities keeps only the PTZ control flags. InputAudio is permitted too but is
            // masked out.
            Assert.Equal(ChannelCapabilities.ControlPtzFlags, controller.Capabilities);

            var changes = 0;
            controller.StateChanged += (sender, e) => changes++;
            // Dropping the PTZ flags on the same Channel object must switch the controller off and
            // raise StateChanged, with no new call to SetPersistentData.
            permitted.Update(new Quanelin.DomainResources.Channel { Identifier = 7, Title = "Gate", PermittedCapabilities = ChannelCapabilities.InputAudio });
            Assert.False(controller.IsAvailable);
            Assert.False(controller.IsEnabled);
            Assert.True(changes > 0);

            // A channel without PTZ permission ignores a stored IsEnabled = true.
            var refused = new ChannelPtzController(ChannelPermitting(ChannelCapabilities.DesktopInput));
            refused.SetPersistentData(Stored(new ChannelPtzControllerDataContract { IsEnabled = true }));
            Assert.False(refused.IsEnabled);
        }

        [Fact]
        public void NotificationsShownStateIsKeptInTheTilesDataAndMissingDataLeavesIt()
        {
            var controller = new ViewPortNotificationsController(new Channel());
            var changes = 0;
            controller.IsEnabledChanged += (sender, e) => changes++;

            controller.SetPersistentData(Stored(new ViewPortNotificationsControllerDataContract { IsEnabled = true }));
            Assert.True(controller.IsEnabled);
            // One event for the stored true, which moved the value.
            Assert.Equal(1, changes);

            // A storage without this contract leaves the value true and raises no event, so the
            // count stays 1 until the stored false arrives.
            controller.SetPersistentData(new DataContractsStorage());
            Assert.True(controller.IsEnabled);

            controller.SetPersistentData(Stored(new ViewPortNotificationsControllerDataContract { IsEnabled = false }));
            Assert.False(controller.IsEnabled);
            Assert.Equal(2, changes);
        }

        [Fact]
        public void PtzAndDigitalPtzControlsAreNeverOnTogether()
        {
            var ptz = new ChannelPtzController(ChannelPermitting(ChannelCapabilities.Ptz));
            // Digital PTZ starts on, so the first toggle has to switch it off while turning
            // optical PTZ on.
            var digitalPtz = new DigitalPtzController(new ViewPortSource()) { IsEnabled = true };
            var visibility = new OverlayVisibilityController(new LayoutAppearanceService());
            var toggle = new PtzToggleViewModel(visibility, ptz, digitalPtz);

            toggle.ToggleCommand.Execute(null);
            Assert.True(ptz.IsEnabled);
            Assert.False(digitalPtz.IsEnabled);
            Assert.True(toggle.IsChecked);

            // Turning digital PTZ on again from outside the toggle turns optical PTZ off and
            // unchecks the toggle. The exclusion holds whichever side changes.
            digitalPtz.IsEnabled = true;
            Assert.False(ptz.IsEnabled);
            Assert.False(toggle.IsChecked);
        }
    }
}
