namespace VELMERIX.Application.Services.Notifications.UserConfirmations
{
    /// <summary>
    /// Shows the servers' requests that the user confirm an action (UserConfirmationRequest).
    /// The connection layer of this tree raises no such request, so there is nothing to show.
    /// </summary>
    public class UserConfirmationManager
    {
        public void Initialize()
        {
        }

        public void Terminate()
        {
        }
    }
}
