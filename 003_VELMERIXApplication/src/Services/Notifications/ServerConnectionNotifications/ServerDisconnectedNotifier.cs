using System;
using System.Windows;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using MessageBox = VELMERIX.Controls.MessageBox;

namespace VELMERIX.Application.Services.Notifications.ServerConnectionNotifications
{
    /// <summary>
    /// While the setting is on (NotificationService.IsShowMessageBoxOnServerDisconnectionEnabled),
    /// shows a message box over the main frame each time a server disconnects.
    /// </summary>
    public class ServerDisconnectedNotifier : IDisposable
    {
        private readonly ResourcesService _resourcesService;

        public ServerDisconnectedNotifier(ResourcesService resourcesService)
        {
            _resourcesService = resourcesService;
            _resourcesService.ServerDisconnected += OnServerDisconnected;
        }

        public void Dispose()
        {
            _resourcesService.ServerDisconnected -= OnServerDisconnected;
        }

        /// <summary>
        /// Shown once the connection's own handling is done, not from inside it.
        /// </summary>
        private void OnServerDisconnected(object sender, ServerDisconnectedEventArgs e)
        {
            CurrentDomain.Dispatcher.BeginInvoke(new Action(() =>
            {
                Frame owner = CurrentDomain.ResolveService<WindowService>().MainFrame;
                MessageBox.Show(owner, string.Format(Properties.Resources.STR_ServerDisconnectedNotifier_MessageBoxText, e.Server), Properties.Resources.DIALOG_TITLE_Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
            }));
        }
    }
}
