using System;
using VELMERIX.Application.Views.Layouts.Notifications.DataContracts;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    /// <summary>
    /// Asks the tabs owner for a new tab made from the contract.
    /// </summary>
    public class AddTabRequestedEventArgs : EventArgs
    {
        public NotificationTabDataContract DataContract { get; set; }
    }
}
