using System;
using System.Linq;
using System.Threading.Tasks;
using Quanelin.DomainResources;
using Ralsavel.Diagnostics;
using VELMERIX.Application.Domains;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The screen's requests go to the server through its connection; what they change comes back
	/// to the screen's subscribers as video wall commands. A request that fails (or finds no
	/// connection) is traced.
	/// </summary>
	public partial class VideoWallScreen
	{
		/// <summary>
		/// Shows a resource on this screen: a layout as the screen's layout, another resource in
		/// the view port the server picks.
		/// </summary>
		public Task PopupResourceAsync(IResource resource)
		{
			var command = resource is Layout layout
				? new VideoWallCommand(VideoWall.Identifier, Identifier, ToDomainLayout(layout))
				: new VideoWallCommand(VideoWall.Identifier, Identifier, resource.Identifier, resource.Type);
			return Send(domain => domain.SendVideoWallCommand(command), Properties.Resources.STR_ActivateVideoWallLayoutAsyncRequest_Error, resource.Title);
		}

		/// <summary>
		/// Runs a layout sequence on this screen: its steps' layouts, each shown for its pause.
		/// </summary>
		public Task SendLayoutSequenceAsync(LayoutSequence sequence)
		{
			var resources = CurrentDomain.ResolveService<ResourcesService>();
			var data = new Quanelin.DomainResources.LayoutSequence();
			data.SequenceLayouts.AddRange(sequence.Layouts
				.Select(x => new { Layout = resources.FindLayout(x.ServerIdentifier, x.Identifier), x.Pause })
				.Where(x => x.Layout != null)
				.Select(x => new SequenceLayout { Layout = ToDomainLayout(x.Layout), Delay = x.Pause * 1000 }));
			var command = new VideoWallCommand(VideoWall.Identifier, Identifier, data);
			return Send(domain => domain.SendVideoWallCommand(command), Properties.Resources.STR_ActivateVideoWallLayoutSequenceAsyncRequest_ErrorMessageFormat, sequence.Title);
		}

		/// <summary>
		/// Hands the handler the video wall commands the server sends for this screen.
		/// </summary>
		public void SubscribeVideoWallCommands(IVideoWallCommandHandler handler)
		{
			Server.SubscribeVideoWallCommands(handler, VideoWall.Identifier, Identifier);
		}

		public void UnsubscribeVideoWallCommands(IVideoWallCommandHandler handler)
		{
			Server.UnsubscribeVideoWallCommands(handler);
		}

		/// <summary>
		/// Shows a resource in one viewport of this screen.
		/// </summary>
		public Task SetViewPortAsync(int index, IResource resource, bool isLocked)
		{
			return SetViewPortAsync(index, new LayoutViewPort { ObjectId = resource?.Identifier ?? 0, IsLocked = isLocked });
		}

		/// <summary>
		/// Sends one viewport's data (its resource and lock) to this screen.
		/// </summary>
		public Task SetViewPortAsync(int index, LayoutViewPort viewPort)
		{
			var command = new VideoWallCommand(VideoWall.Identifier, Identifier, new ViewPortVideoWallCommandData { ViewPortIndex = index, ViewPort = viewPort });
			return Send(domain => domain.SendVideoWallCommand(command), Properties.Resources.STR_SetVideoWallViewPortAsyncRequest_ErrorMessageFormat, index + ", " + viewPort.ObjectId);
		}

		/// <summary>
		/// Makes the screen's current layout or sequence the one it starts with.
		/// </summary>
		public Task SaveCurrentStateAsStartupAsync()
		{
			return Send(domain => domain.SaveVideoWallScreenState(VideoWall.Identifier, Identifier), Properties.Resources.STR_SaveVideoWallStateAsStartupAsyncRequest_ErrorMessageFormat, Title);
		}

		/// <summary>
		/// Stops the layout sequence running on this screen.
		/// </summary>
		public Task StopLayoutSequenceAsync()
		{
			return Send(domain => domain.StopVideoWallLayoutSequence(VideoWall.Identifier, Identifier), Properties.Resources.STR_StopVideoWallSequenceAsyncRequest_ErrorMessageFormat, Title);
		}

		private Task Send(Action<Quanelin.Domain> request, string error, string subject)
		{
			Quanelin.Domain domain = Server.Domain;
			try
			{
				if (domain == null)
				{
					CentralServer.CSException.Throw((int)CentralServer.ServerErrorCode.E_WAIT_CONNECTION);
				}
				request(domain);
			}
			catch (CentralServer.CSException e)
			{
				Trace.Write("{0} ({1}): {2}", error, subject, e.Message);
			}
			return Task.CompletedTask;
		}

		/// <summary>
		/// The layout as the server takes it: its grid and viewports, each with the resource of this
		/// screen's server it shows (none for another server's).
		/// </summary>
		private Quanelin.DomainResources.Layout ToDomainLayout(Layout layout)
		{
			return new Quanelin.DomainResources.Layout
			{
				ColumnCount = layout.ColumnCount,
				RowCount = layout.RowCount,
				ViewPorts = layout.ViewPorts.Select((rect, i) => new LayoutViewPort
				{
					Rect = rect,
					ObjectId = i < layout.Sources.Length && layout.Sources[i].ServerIdentifier == ServerIdentifier ? layout.Sources[i].ResourceIdentifier : 0
				}).ToList()
			};
		}
	}
}
