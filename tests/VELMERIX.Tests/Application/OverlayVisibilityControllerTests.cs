/*
 * Checks OverlayVisibilityController. It sets each registered consumer's visibility mode and
 * visible flag from the LayoutAppearanceService settings, from whether its view port is active,
 * and from the overlays hidden in that view port. The Consumer stub only stores what the
 * controller sets, so the assertions read the controller's decisions directly.
 */
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Shared.Visibility;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class OverlayVisibilityControllerTests
    {
        private class Consumer : IOverlayVisibilityControllerConsumer
        {
            public Consumer(OverlayType type) => OverlayType = type;

            public OverlayType OverlayType { get; }

            public OverlayVisibilityMode OverlayVisibilityMode { get; set; }

            public bool OverlayVisible { get; set; }
        }

        [Fact]
        public void ActiveOverlayShowsOnlyInTheSelectedViewPortAndFollowsTheSettings()
        {
            var service = new LayoutAppearanceService();
            var controller = new OverlayVisibilityController(service);
            var recording = new Consumer(OverlayType.RecordingStatus);
            controller.Register(recording);

            // RecordingStatus defaults to visible only in the active view port, so it stays hidden
            // until ViewPortActive turns true.
            Assert.Equal(OverlayVisibilityMode.VisibileActive, recording.OverlayVisibilityMode);
            Assert.False(recording.OverlayVisible);
            controller.ViewPortActive = true;
            Assert.True(recording.OverlayVisible);

            // Service changes reach an already registered consumer at once.
            service.SetOverlayVisibilityMode(OverlayType.RecordingStatus, OverlayVisibilityMode.Hidden);
            Assert.False(recording.OverlayVisible);
            service.SetOverlayVisibilityMode(OverlayType.RecordingStatus, OverlayVisibilityMode.VisibileAlways);
            // VisibileAlways keeps the overlay shown even in an inactive view port.
            controller.ViewPortActive = false;
            Assert.True(recording.OverlayVisible);

            // After Dispose, the service's later Hidden setting no longer reaches the consumer,
            // which keeps its last value.
            controller.Dispose();
            service.SetOverlayVisibilityMode(OverlayType.RecordingStatus, OverlayVisibilityMode.Hidden);
            Assert.True(recording.OverlayVisible);
        }

        [Fact]
        public void OverlayOfAHiddenOwnerOrHiddenInTheViewPortStaysHidden()
        {
            var service = new LayoutAppearanceService();
            var controller = new OverlayVisibilityController(service) { ViewPortActive = true };
            var toolbar = new Consumer(OverlayType.PtzToolbar);
            var title = new Consumer(OverlayType.Title);
            controller.Register(toolbar);
            controller.Register(title);

            // PtzToolbar follows its owner PtzControls, which is hidden by default. Setting the
            // owner to always visible shows the toolbar.
            Assert.Equal(OverlayVisibilityMode.Hidden, controller.GetVisibilityMode(OverlayType.PtzToolbar));
            Assert.False(toolbar.OverlayVisible);
            service.SetOverlayVisibilityMode(OverlayType.PtzControls, OverlayVisibilityMode.VisibileAlways);
            Assert.True(toolbar.OverlayVisible);

            Assert.True(title.OverlayVisible);
            // SetHiddenOverlays hides the listed types in this view port over their settings. The
            // toolbar isn't listed and stays shown.
            controller.SetHiddenOverlays(new[] { OverlayType.Title });
            Assert.False(title.OverlayVisible);
            Assert.True(toolbar.OverlayVisible);
        }
    }
}
