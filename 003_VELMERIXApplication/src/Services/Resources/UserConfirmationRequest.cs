namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A server's request that the user confirm an action (the server waits for the answer).
	/// </summary>
	public class UserConfirmationRequest
	{
	}
}
