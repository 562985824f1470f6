using System;
using System.Collections.Generic;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Notifications.ServerConnectionNotifications
{
    /// <summary>
    /// Tells the user, through the domain's notifications, when a connected server is lost and
    /// when it is back. A server that stays down (its reconnection attempts fail) is notified
    /// once; the notification is cleared when it connects again or is removed.
    /// </summary>
    public class ServerConnectionNotificationManager : IDisposable
    {
        private readonly ResourcesService _resourcesService;
        private readonly HashSet<Server> _disconnectedServers = new HashSet<Server>();

        public ServerConnectionNotificationManager(ResourcesService resourcesService)
        {
            _resourcesService = resourcesService;
            _resourcesService.ServerDisconnected += OnServerDisconnected;
            _resourcesService.ServerConnected += OnServerConnected;
            _resourcesService.ServerRemoved += OnServerRemoved;
        }

        public void Dispose()
        {
            _resourcesService.ServerDisconnected -= OnServerDisconnected;
            _resourcesService.ServerConnected -= OnServerConnected;
            _resourcesService.ServerRemoved -= OnServerRemoved;
            _disconnectedServers.Clear();
        }

        private void OnServerDisconnected(object sender, ServerDisconnectedEventArgs e)
        {
            if (_disconnectedServers.Add(e.Server))
            {
                Notify(SeverityLevel.High, string.Format(Properties.Resources.STR_Server_OnDisconnected_Format, e.Server));
            }
        }

        private void OnServerConnected(object sender, ServerConnectedEventArgs e)
        {
            if (_disconnectedServers.Remove(e.Server))
            {
                Notify(SeverityLevel.Low, string.Format(Properties.Resources.STR_Server_OnConnected_Format, e.Server));
            }
        }

        private void OnServerRemoved(object sender, ServerEventArgs e)
        {
            _disconnectedServers.Remove(e.Server);
        }

        private static void Notify(SeverityLevel severity, string text)
        {
            CurrentDomain.Domain?.Notify(severity, text);
        }
    }
}
