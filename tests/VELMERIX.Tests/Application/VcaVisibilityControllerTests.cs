/*
 * Checks that a VcaVisibilityController links a viewport source's VCA drawable flags to the
 * overlay visibility modes held by a LayoutAppearanceService, reached through an
 * OverlayVisibilityController. It also checks that disposing the controller ends that link.
 */
using Quanelin;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Shared.Visibility;
using VELMERIX.Streamer.ViewPortProcessing;
using ViewPortRendering;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class VcaVisibilityControllerTests
    {
        [Fact]
        public void RenderSourceDrawsTheVcaDrawablesTheOverlaySettingsShow()
        {
            var service = new LayoutAppearanceService();
            var visibility = new OverlayVisibilityController(service);
            var source = new ViewPortSource();
            var controller = new VcaVisibilityController(source);

            controller.RegisterVisibilityConsumers(visibility);
            // Right after registration, before any mode is set, the source draws the default and
            // blob drawables.
            Assert.Equal(VcaDrawableType.Default | VcaDrawableType.Blob, source.VcaDrawableTypes);

            service.SetOverlayVisibilityMode(OverlayType.VcaZones, OverlayVisibilityMode.Hidden);
            service.SetOverlayVisibilityMode(OverlayType.VcaCalibrationHorizon, OverlayVisibilityMode.VisibileAlways);
            // Masking with one flag isolates that bit: hiding zones clears Zone, and showing the
            // horizon always sets CalibrationHorizon.
            Assert.Equal(VcaDrawableType.None, source.VcaDrawableTypes & VcaDrawableType.Zone);
            Assert.Equal(VcaDrawableType.CalibrationHorizon, source.VcaDrawableTypes & VcaDrawableType.CalibrationHorizon);

            // After disposal, service changes no longer reach the source, so the Zone bit stays
            // cleared.
            controller.Dispose();
            service.SetOverlayVisibilityMode(OverlayType.VcaZones, OverlayVisibilityMode.VisibileAlways);
            Assert.Equal(VcaDrawableType.None, source.VcaDrawableTypes & VcaDrawableType.Zone);
        }
    }
}
