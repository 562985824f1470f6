using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// Base class of the video wall resource.
    /// </summary>
    public abstract class VideoWallBase : VideoWallResourceBase
    {
        /// <summary>
        /// Fixes the object type to VideoWall for every derived instance.
        /// </summary>
        public VideoWallBase() :
            base(OBJECT_TYPE.VideoWall)
        {
        }
    }
}
