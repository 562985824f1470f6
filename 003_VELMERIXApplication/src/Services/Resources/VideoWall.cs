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
		/// Takes the domain wall's screens (their place in whole units) after its identifier and title.
		/// </summary>
		public override void Update(object quanelin)
		{
			base.Update(quanelin);
			if (quanelin is Quanelin.DomainResources.VideoWall videoWall)
			{
				Screens.Clear();
				foreach (var screen in videoWall.Screens)
				{
					Screens.Add(new VideoWallScreen(this, Server)
					{
						Identifier = screen.Id,
						Title = screen.Title,
						X = (int)screen.Rect.X,
						Y = (int)screen.Rect.Y,
						Width = (int)screen.Rect.Width,
						Height = (int)screen.Rect.Height
					});
				}
			}
		}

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
