using CentralServer;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A video wall of a server: the screens of other clients that this client may fill.
	/// </summary>
	public class VideoWall : Resource
	{
		public VideoWall(Server server = null) : base(server)
		{
			Type = ResourceType.VideoWall;
			Screens = new BindingCollection<VideoWallScreen>();
		}

		/// <summary>
		/// A wall with the identity and screens of <paramref name="videoWall"/> (the panes' video wall view models).
		/// </summary>
		public VideoWall(VideoWall videoWall) : this(videoWall.Server)
		{
			Identifier = videoWall.Identifier;
			Title = videoWall.Title;
			foreach (var screen in videoWall.Screens)
			{
				Screens.Add(screen.Clone(this));
			}
		}

		public BindingCollection<VideoWallScreen> Screens { get; private set; }

		/// <summary>
		/// A copy of the wall and its screens, that later updates of the server do not change.
		/// </summary>
		public VideoWall Clone()
		{
			var clone = new VideoWall(Server) { Identifier = Identifier, Title = Title };
			foreach (var screen in Screens)
			{
				clone.Screens.Add(screen.Clone(clone));
			}
			return clone;
		}
	}
}
