/*
 * Viewport for media player tracks that adds nothing and passes the track and player to
 * PortableViewPortViewModel.
 */
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts;

namespace VELMERIX.Application.Portable
{
    public class MediaPlayerViewPortViewModel : PortableViewPortViewModel
    {
        public MediaPlayerViewPortViewModel(ArchiveTrack track, PlayerViewModel player)
            : base(track, player)
        {
        }
    }
}
