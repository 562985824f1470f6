using System;
using System.Windows;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using MessageBox = VELMERIX.Controls.MessageBox;

namespace VELMERIX.Application.Services.Notifications.UserConfirmations
{
    /// <summary>
    /// Shows the servers' requests that the user confirm an action (UserConfirmationRequest): the
    /// server's message over the main frame, asking for the text. The user's answer stays with the
    /// request: the connection layer has no reply that takes it back to the server.
    /// </summary>
    public class UserConfirmationManager
    {
        public void Initialize()
        {
            CurrentDomain.ResolveService<ResourcesService>().UserConfirmationRequested += OnUserConfirmationRequested;
        }

        public void Terminate()
        {
            CurrentDomain.ResolveService<ResourcesService>().UserConfirmationRequested -= OnUserConfirmationRequested;
        }

        /// <summary>
        /// Asked once the connection's own handling is done, not from inside it.
        /// </summary>
        private void OnUserConfirmationRequested(object sender, UserConfirmationEventArgs e)
        {
            CurrentDomain.Dispatcher.BeginInvoke(new Action(() =>
            {
                Frame owner = CurrentDomain.ResolveService<WindowService>().MainFrame;
                if (MessageBox.Show(owner, e.Request.Command.Message, e.Server.ToString(), MessageBoxButton.OKCancel, out string response) == MessageBoxResult.OK)
                {
                    e.Request.Response = response;
                }
            }));
        }
    }
}
