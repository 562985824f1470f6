using System.Windows.Controls;

namespace VELMERIX.Controls.Playback
{
    /// <summary>
    /// The slider of a player: the position within the played span.
    /// </summary>
    public class PlaybackSlider : Slider
    {
        public PlaybackSlider()
        {
            IsMoveToPointEnabled = true;
        }
    }
}
