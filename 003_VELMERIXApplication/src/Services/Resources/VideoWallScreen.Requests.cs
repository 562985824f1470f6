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
	}
}
