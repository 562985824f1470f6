/*
 * When a viewport is restored from maximized, disables and resets its digital PTZ if the layout
 * appearance setting asks for it; a null controller or maximizing does nothing.
 */
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.LayoutAppearance;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class DigitalPtzControllerHelper
    {
        public static void OnMaximizedChanged(DigitalPtzController controller, bool maximized)
        {
            if (controller == null)
                return;

            if (maximized)
                return;

            if (CurrentDomain.ResolveService<LayoutAppearanceService>().TurnOffDigitalPtzWhenRestored)
            {
                controller.DisableAndReset();
            }
        }
    }
}
