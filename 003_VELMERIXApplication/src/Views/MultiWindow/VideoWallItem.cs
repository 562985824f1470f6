/*
 * Bindable list entry describing a video wall and its server, with flags for a disconnected server
 * or a wall the server does not report. IsEnabled is derived from those flags in either
 * constructor. AddionalText and ToString turn the flags into display text taken from the
 * resources.
 */
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Properties;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Views.MultiWindow
{

    public class VideoWallItem : NotifyPropertyChanged
    {
        public VideoWallItem(int videoWallIdentifier,
                             System.Guid serverIdentifier,
                             string title,
                             string serverTitle,
                             bool serverDisconnected,
                             bool videoWallMissing)
        {
            VideoWallIdentifier = videoWallIdentifier;
            ServerIdentifier = serverIdentifier;
            Title = title;
            ServerTitle = serverTitle;
            ServerDisconnected = serverDisconnected;
            VideoWallMissing = videoWallMissing;

            // An item is enabled only when its server is connected and the wall exists.
            IsEnabled = !serverDisconnected && !videoWallMissing;
        }

        public VideoWallItem(VideoWall videoWall)
        {
            videoWall.Use((VideoWall w) =>
            {
                VideoWallIdentifier = w.Identifier;
                ServerIdentifier = w.ServerIdentifier;
                Title = w.Title;
                // A null server is treated as disconnected and shown with a placeholder title.
                ServerTitle = w.Server != null ? w.Server.Title : Resources.STR_VideoWallItem_ServerTitle_Unknown;
                ServerDisconnected = w.Server == null;
                // Only checked when a server exists, so this constructor never marks a wall as
                // both disconnected and missing.
                VideoWallMissing = w.Server != null && w.Server.FindVideoWall(w.Identifier) == null;
            });

            IsEnabled = !ServerDisconnected && !VideoWallMissing;
        }

        public int VideoWallIdentifier { get; private set; }

        public System.Guid ServerIdentifier { get; private set; }

        public string Title { get; private set; }

        public string ServerTitle { get; private set; }

        public bool ServerDisconnected { get; private set; }

        public bool VideoWallMissing { get; private set; }

        public bool IsEnabled { get; private set; }

        public string AddionalText
        {
            get
            {
                string text = string.Empty;
                // Disconnected takes precedence over missing; with neither flag set the text is
                // empty.
                if (this.ServerDisconnected)
                {
                    text = (Resources.STR_VideoWallItem_AddionalText_Disconnected);
                }
                else if (this.VideoWallMissing)
                {
                    text = (Resources.STR_VideoWallItem_AddionalText_Missing);
                }
                return text;
            }
        }

        /// <summary>
        /// The arguments are the server title, the wall title and the additional text, in that
        /// order.
        /// </summary>
        public override string ToString() => 
            string.Format(Resources.STR_VideoWallItem_ToString_Format, ServerTitle, Title, AddionalText);
    }
}
