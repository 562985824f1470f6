using System;

/// <summary>
/// When client is connected for displaying video wall content, contains video wall and screen information.
/// </summary>
namespace CentralServer
{
    /// <summary>
    /// Identifies one screen of a video wall by wall ID and screen index.
    /// </summary>
    public class VideoWallScreenStatus
    {
        private int videoWallId;
        private int index;

        public int VideoWallId { get => videoWallId; set => videoWallId = value; }
        public int Index { get => index; set => index = value; }

        public VideoWallScreenStatus(int videoWallId, int screenIndex)
        {
            this.videoWallId = videoWallId;
            this.index = screenIndex;
        }

        /// <summary>
        /// Both fields are already zero by default; assigning them makes the meaning of a default
        /// screen explicit.
        /// </summary>
        public VideoWallScreenStatus()
        {
            this.videoWallId = 0;
            this.index = 0;
        }
    }
}
