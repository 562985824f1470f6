/*
 * Processes a server connection notification for a server, with a window as parent.
 */
using VELMERIX.Application.Services.Resources;
using System.Windows;

namespace VELMERIX.Application.Services.Notifications.ServerConnectionNotifications {
    internal interface IServerConnectionNotificationHandler {
        void Process(Window parent, Server server);
    }
}
