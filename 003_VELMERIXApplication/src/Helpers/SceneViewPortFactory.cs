using Garvanex.Maps;
using Quanelin;
using Channel = VELMERIX.Application.Services.Resources.Channel;
using ViewPortRendering;

namespace VELMERIX.Application.Helpers
{
    /// <summary>
    /// Creates the render sources of the video wall's view ports. There is no native scene
    /// renderer, so a source holds no picture (as the player's channels, see
    /// PlayerViewModel).
    /// </summary>
    public static class SceneViewPortFactory
    {
        /// <summary>
        /// A source showing the map, with the host that places the map in it.
        /// </summary>
        public static ViewPortSource CreateMapViewPort(Map map, bool preview, out MapHost mapHost)
        {
            mapHost = new MapHost();
            return new ViewPortSource { Tag = map };
        }

        /// <summary>
        /// A source showing the channel's live video; handler hears what the renderer reports of it.
        /// </summary>
        public static ViewPortSource CreateChannelViewPort(Channel channel, IManagedViewPortNotificationHandler handler)
        {
            return new ViewPortSource { Tag = channel };
        }
    }
}
