using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A server's request that the user confirm an action (the server waits for the answer).
	/// </summary>
	public class UserConfirmationRequest
	{
		public UserConfirmationRequest(ShowMessageCommand command)
		{
			Command = command;
		}

		/// <summary>
		/// The server's message that asks for the text.
		/// </summary>
		public ShowMessageCommand Command { get; }

		/// <summary>
		/// The text the user confirmed with; null while unanswered or when declined.
		/// </summary>
		public string Response { get; set; }
	}
}
