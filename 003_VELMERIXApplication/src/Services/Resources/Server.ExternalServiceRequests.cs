using System.Threading.Tasks;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Services.Resources
{
	public partial class Server
	{
		/// <summary>
		/// Sends a command (action and JSON data) to an external service of this server. The
		/// connection layer has no external service command request, so it is reported as failed.
		/// </summary>
		public Task SendExternalServiceCommandAsync(ExternalService service, string action, string data, string description)
		{
			Trace.Write("{0} ({1}, {2}): {3}", Properties.Resources.STR_SendExternalServiceCommandAsyncRequest_Error, service.Title, description, "no external service command request");
			return Task.CompletedTask;
		}
	}
}
