using VELMERIX.Shared.Visibility;
using Xunit;

namespace VELMERIX.Tests.VELMERIXShared
{
    public class OverlayTypeTests
    {
        [Fact]
        public void AttributeGivesDeclaredDataOrDefaults()
        {
            OverlayTypeAttribute zoom = OverlayTypeAttribute.Get(OverlayType.PtzOverlayZoom);
            Assert.Equal(OverlayVisibilityMode.VisibileActive, zoom.DefaultVisibilityMode);
            Assert.Equal(OverlayType.PtzOverlay, zoom.Owner);

            Assert.Equal(new[] { OverlayType.DigitalPtzControls }, OverlayTypeAttribute.Get(OverlayType.PtzControls).Hides);
            Assert.Equal(AccessLevel.ReadOnly, OverlayTypeAttribute.Get(OverlayType.LayoutsPane).AccessLevel);

            OverlayTypeAttribute undefined = OverlayTypeAttribute.Get(OverlayType.Undefined);
            Assert.Equal(OverlayVisibilityMode.Hidden, undefined.DefaultVisibilityMode);
            Assert.Equal(OverlayType.Undefined, undefined.Owner);
            Assert.Same(undefined, OverlayTypeAttribute.Get(OverlayType.Undefined));
        }
    }
}
