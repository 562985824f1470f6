/*
 * Layout view model modes: Live, which is zero by default, and Playback.
 */
namespace VELMERIX.Application.Views.Layouts
{
    public enum LayoutViewModelMode
    {
        Live,
        Playback
    }
}
