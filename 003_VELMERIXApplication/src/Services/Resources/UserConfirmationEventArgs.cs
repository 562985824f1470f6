/*
 * Event data pairing a server, fixed at construction, with a user confirmation request that can
 * still be replaced.
 */
namespace VELMERIX.Application.Services.Resources
{
	public class UserConfirmationEventArgs : ServerEventArgs
	{
		public UserConfirmationEventArgs(Server server, UserConfirmationRequest request)
			: base(server)
		{
			Request = request;
		}

		public UserConfirmationRequest Request { get; set; }
	}
}
