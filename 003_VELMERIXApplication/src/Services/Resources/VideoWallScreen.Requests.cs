using System.Threading.Tasks;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Services.Resources
{
	public partial class VideoWallScreen
	{
		/// <summary>
		/// Shows a resource (a layout, a channel) on this screen. The connection layer has no
		/// video wall command request, so it is reported as failed.
		/// </summary>
		public Task PopupResourceAsync(IResource resource)
		{
			Trace.Write("{0} ({1}): {2}", Properties.Resources.STR_ActivateVideoWallLayoutAsyncRequest_Error, resource.Title, "no video wall command request");
			return Task.CompletedTask;
		}

		/// <summary>
		/// Runs a layout sequence on this screen; reported as failed like PopupResourceAsync.
		/// </summary>
		public Task SendLayoutSequenceAsync(LayoutSequence sequence)
		{
			Trace.Write("{0} ({1}): {2}", Properties.Resources.STR_ActivateVideoWallLayoutSequenceAsyncRequest_ErrorMessageFormat, sequence.Title, "no video wall command request");
			return Task.CompletedTask;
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
		/// Shows a resource in one viewport of this screen; reported as failed like
		/// PopupResourceAsync.
		/// </summary>
		public Task SetViewPortAsync(int index, IResource resource, bool isLocked)
		{
			Trace.Write("{0} ({1}, {2}): {3}", Properties.Resources.STR_SetVideoWallViewPortAsyncRequest_ErrorMessageFormat, index, resource?.Title, "no video wall command request");
			return Task.CompletedTask;
		}

		/// <summary>
		/// Sends one viewport's data (its resource and settings) to this screen; reported as failed
		/// like PopupResourceAsync.
		/// </summary>
		public Task SetViewPortAsync(int index, Quanelin.DomainResources.LayoutViewPort viewPort)
		{
			Trace.Write("{0} ({1}, {2}): {3}", Properties.Resources.STR_SetVideoWallViewPortAsyncRequest_ErrorMessageFormat, index, viewPort.ObjectId, "no video wall command request");
			return Task.CompletedTask;
		}

		/// <summary>
		/// Makes the screen's current layout or sequence the one it starts with; reported as failed
		/// like PopupResourceAsync.
		/// </summary>
		public Task SaveCurrentStateAsStartupAsync()
		{
			Trace.Write("{0} ({1}): {2}", Properties.Resources.STR_SaveVideoWallStateAsStartupAsyncRequest_ErrorMessageFormat, Title, "no video wall command request");
			return Task.CompletedTask;
		}

		/// <summary>
		/// Stops the layout sequence running on this screen; reported as failed like
		/// PopupResourceAsync.
		/// </summary>
		public Task StopLayoutSequenceAsync()
		{
			Trace.Write("{0} ({1}): {2}", Properties.Resources.STR_StopVideoWallSequenceAsyncRequest_ErrorMessageFormat, Title, "no video wall command request");
			return Task.CompletedTask;
		}
	}
}
