using System.Threading.Tasks;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Services.Resources
{
	public partial class UserButton
	{
		/// <summary>
		/// Runs the server's action behind the button. The connection layer has no user-button
		/// activation request, so it is reported as failed.
		/// </summary>
		public Task ActivateAsync()
		{
			Trace.Write("{0} ({1}): {2}", Properties.Resources.STR_ActivateUserButtonAsyncRequest_Error, Title, "no activation request");
			return Task.CompletedTask;
		}
	}
}
