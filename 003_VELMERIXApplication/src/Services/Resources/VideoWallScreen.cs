using CentralServer;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// One screen of a video wall, with its place on the wall.
	/// </summary>
	public partial class VideoWallScreen : Resource
	{
		public VideoWallScreen(VideoWall videoWall, Server server = null) : base(server)
		{
			Type = ResourceType.VideoWall;
			VideoWall = videoWall;
		}

		public VideoWall VideoWall { get; private set; }

		public int X { get; set; }

		public int Y { get; set; }

		public int Width { get; set; }

		public int Height { get; set; }

		internal VideoWallScreen Clone(VideoWall videoWall)
		{
			return new VideoWallScreen(videoWall, Server) { Identifier = Identifier, Title = Title, X = X, Y = Y, Width = Width, Height = Height };
		}
	}
}
