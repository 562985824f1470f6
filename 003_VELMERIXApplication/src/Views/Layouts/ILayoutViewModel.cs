/*
 * Shows a layout in playback between first and last, positioned at current; the maximized tile
 * index defaults to -1.
 */
using VELMERIX.Application.Services.Resources;
namespace VELMERIX.Application.Views.Layouts {
    public interface ILayoutViewModel {
        void ActivatePlaybackLayout(
			Layout layout,
			System.DateTime current, System.DateTime first, System.DateTime last, int maximizedViewPortIndex = -1);
    }
}
