/*
 * Checks how DigitalPtzController applies a stored DigitalPtzControllerDataContract to its
 * ViewPortSource. The stored pan, tilt and zoom reach the source only when the contract says
 * digital PTZ was enabled. DisableAndReset turns it off and moves the source to pan 0.5, tilt 0.5
 * and zoom 0. Stored builds the storage that each half of the test loads through
 * SetPersistentData.
 */
using Quanelin.Serialization;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts;
using ViewPortRendering;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class DigitalPtzControllerTests
    {
        /// <summary>
        /// Builds a storage holding one contract with the given enabled flag and a fixed position
        /// (pan 0.2, tilt 0.7, zoom 0.5), so the two cases differ only by that flag.
        /// </summary>
        private static DataContractsStorage Stored(bool isEnabled)
        {
            var storage = new DataContractsStorage();
            storage.Add(new DigitalPtzControllerDataContract { IsEnabled = isEnabled, Pan = 0.2, Tilt = 0.7, Zoom = 0.5 });
            return storage;
        }

        [Fact]
        public void StoredPositionIsShownOnlyWhenDigitalPtzWasOnAndDisableAndResetShowsTheWholePicture()
        {
            var offSource = new ViewPortSource();
            var off = new DigitalPtzController(offSource);
            off.SetPersistentData(Stored(false));
            Assert.False(off.IsEnabled);
            // With the flag off, the stored zoom 0.5 is not applied, so the fresh source still
            // reports zoom 0.
            Assert.Equal(0.0, offSource.GetDPtzPosition().Zoom);

            var source = new ViewPortSource();
            var controller = new DigitalPtzController(source);
            // Counts StateChanged raises. Loading only has to raise it at least once, not a set
            // number of times.
            var changes = 0;
            controller.StateChanged += (sender, e) => changes++;
            controller.SetPersistentData(Stored(true));
            Assert.True(controller.IsEnabled);
            Assert.Equal(0.2, source.GetDPtzPosition().Pan);
            Assert.Equal(0.7, source.GetDPtzPosition().Tilt);
            Assert.Equal(0.5, source.GetDPtzPosition().Zoom);
            Assert.True(changes > 0);

            controller.DisableAndReset();
            Assert.False(controller.IsEnabled);
            PtzPosition position = source.GetDPtzPosition();
            // The stored 0.2 and 0.7 are dropped: pan and tilt both come back as 0.5, and zoom as
            // 0.
            Assert.Equal(0.5, position.Pan);
            Assert.Equal(0.5, position.Tilt);
            Assert.Equal(0.0, position.Zoom);
        }
    }
}
