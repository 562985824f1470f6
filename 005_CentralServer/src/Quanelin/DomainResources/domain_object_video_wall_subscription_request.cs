using System.Collections.Generic;

namespace Quanelin.DomainResources
{
    /// <summary>
    /// Details of one video wall screen subscription.
    /// </summary>
    public class VideoWallScreenSubscription
    {
        /// <summary>
        /// Pair of video wall and screen ids; the default constructor leaves both 0.
        /// </summary>
        int _videoWallId;
        int _screenId;

        public VideoWallScreenSubscription(int videoWallId, int screenId)
        {
            _videoWallId = videoWallId;
            _screenId = screenId;
        }

        public VideoWallScreenSubscription()
        {
            _videoWallId = 0;
            _screenId = 0;
        }

        /// <summary>
        /// Identifier of video wall to be subscribed.
        /// </summary>
        public int VideoWallId { get => _videoWallId; set => _videoWallId = value; }

        /// <summary>
        /// Identifier of video wall screen to be subscribed.
        /// </summary>
        public int ScreenId { get => _screenId; set => _screenId = value; }

        /// <summary>
        /// Used for logging which screen a subscription targets.
        /// </summary>
        public override string ToString()
        {
            return string.Format("VideoWallId {0}, ScreenId {1}", VideoWallId, ScreenId);
        }
    }

    /// <summary>
    /// Video wall screen subscription request.
    /// </summary>
    public class VideoWallSubscriptionRequest
    {
        /// <summary>
        /// Starts empty; an empty list subscribes to no screens.
        /// </summary>
        List<VideoWallScreenSubscription> _screens;

        public VideoWallSubscriptionRequest()
        {
            _screens = new List<VideoWallScreenSubscription>();
        }

        /// <summary>
        /// List of video wall screens to be subscribed.
        /// </summary>
        public List<VideoWallScreenSubscription> Screens { get => _screens; set => _screens = value; }
    }
}
