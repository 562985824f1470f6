using System.Collections.Generic;
using System.Linq;
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The video wall commands the server sends (a screen's layout or one of its viewports
	/// changed), handed to the handlers subscribed to that wall's screen. The connection
	/// subscribes to the screens the handlers are subscribed to; a screen new to it sends its
	/// state, to each handler of the screen.
	/// </summary>
	public partial class Server
	{
		private readonly List<VideoWallCommandSubscription> _videoWallCommandSubscriptions = new List<VideoWallCommandSubscription>();

		public void SubscribeVideoWallCommands(IVideoWallCommandHandler handler, int videoWallIdentifier, int screenIdentifier)
		{
			var subscription = new VideoWallCommandSubscription(handler, videoWallIdentifier, screenIdentifier);
			// A screen the connection hears already sends its state again once left out first.
			SubscribeVideoWallScreens(subscription);
			_videoWallCommandSubscriptions.Add(subscription);
			SubscribeVideoWallScreens();
		}

		public void UnsubscribeVideoWallCommands(IVideoWallCommandHandler handler)
		{
			_videoWallCommandSubscriptions.RemoveAll(x => x.Handler == handler);
			SubscribeVideoWallScreens();
		}

		private void SubscribeVideoWallScreens(VideoWallCommandSubscription leftOut = null)
		{
			var request = new VideoWallSubscriptionRequest();
			request.Screens.AddRange(_videoWallCommandSubscriptions
				.Where(x => leftOut == null || x.VideoWallIdentifier != leftOut.VideoWallIdentifier || x.ScreenIdentifier != leftOut.ScreenIdentifier)
				.Select(x => new { x.VideoWallIdentifier, x.ScreenIdentifier }).Distinct()
				.Select(x => new VideoWallScreenSubscription(x.VideoWallIdentifier, x.ScreenIdentifier)));
			Domain?.SubscribeVideoWallScreens(request);
		}

		/// <summary>
		/// A layout command (with whether a layout sequence runs it) or a viewport command goes to
		/// each handler of the command's screen; the other commands concern no screen's layout.
		/// </summary>
		private void OnVideoWallCommand(VideoWallCommand command)
		{
			var handlers = _videoWallCommandSubscriptions
				.Where(x => x.VideoWallIdentifier == command.VideoWallId && x.ScreenIdentifier == command.ScreenId)
				.Select(x => x.Handler).ToList();
			switch (command.Type)
			{
				case VideoWallCommandTypes.CustomLayout:
					Layout layout = null;
					if (command.DataObject is Quanelin.DomainResources.Layout domainLayout)
					{
						layout = new Layout(this);
						layout.Update(domainLayout);
					}
					bool sequenceRunning = command.Flags.HasFlag(VideoWallCommandFlags.LayoutSequenceIsRunning);
					handlers.ForEach(x => x.OnLayoutUpdated(layout, sequenceRunning, command.Initiator));
					break;
				case VideoWallCommandTypes.ViewPortUpdate:
					var data = (ViewPortVideoWallCommandData)command.DataObject;
					var viewPort = new ViewPortData(Identifier, data.ViewPort);
					handlers.ForEach(x => x.OnLayoutViewPortUpdated(data.ViewPortIndex, viewPort, command.Initiator));
					break;
			}
		}

		private class VideoWallCommandSubscription
		{
			public VideoWallCommandSubscription(IVideoWallCommandHandler handler, int videoWallIdentifier, int screenIdentifier)
			{
				Handler = handler;
				VideoWallIdentifier = videoWallIdentifier;
				ScreenIdentifier = screenIdentifier;
			}

			public IVideoWallCommandHandler Handler { get; }

			public int VideoWallIdentifier { get; }

			public int ScreenIdentifier { get; }
		}
	}
}
