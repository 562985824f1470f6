/*
 * Holds the notification service's settings in a storable form. Initialize puts every member at
 * its default, both when the object is constructed and before deserialization fills it in. The
 * serializer then overwrites only the members that the stored data contains. Enum members are
 * stored as ints, so the stored numbers stay readable even if the enum names change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quanelin.Serialization;
using VELMERIX.Application.Services.Notifications.ToastNotifications;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Notifications.DataContracts
{
    /// <summary>
    /// NotificationService's settings. Enums are kept as their numbers; the service casts them
    /// back.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/garvanex/velmerix/20160123"), DataContractIdentifier("{9DBF35B4-F1D3-4F0A-9C56-9303F33708E4}")]
    public sealed class NotificationServiceDataContract
    {
        [DataMember(Order = 0)] public bool IsUpdateAvailableNotificationsEnabled;
        [DataMember(Order = 0)] public bool IsShowMessageBoxOnServerDisconnectionEnabled;
        [DataMember(Order = 0)] public bool IsShowToastNotificationsEnabled;
        [DataMember(Order = 0)] public int ShowToastNotificationsMode;
        /// <summary>
        /// These are severity level numbers, not enum values. A level is included when its number
        /// is in the list.
        /// </summary>
        [DataMember(Order = 0)] public List<int> ToastNotificationsSelectedAlertLevels;
        [DataMember(Order = 0)] public int ShowToastNotificationsPosition;
        [DataMember(Order = 0)] public int ToastNotificationsDisplayTime;
        [DataMember(Order = 0)] public int ToastNotificationsDisplayLimit;

        public NotificationServiceDataContract()
        {
            Initialize();
        }

        /// <summary>
        /// DataContractSerializer does not run constructors; a field absent from stored data keeps
        /// the service's default.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }

        private void Initialize()
        {
            // By default only update notifications are on; message boxes on disconnection and
            // toasts start off.
            IsUpdateAvailableNotificationsEnabled = true;
            IsShowMessageBoxOnServerDisconnectionEnabled = false;
            IsShowToastNotificationsEnabled = false;
            ShowToastNotificationsMode = (int)ToastNotificationsMode.ControlWithToggle;
            // Each call builds a new list holding every SeverityLevel value, so all levels start
            // selected.
            ToastNotificationsSelectedAlertLevels = Enum.GetValues(typeof(SeverityLevel)).Cast<int>().ToList();
            ShowToastNotificationsPosition = (int)ToastNotificationsPosition.BottomLeft;
            ToastNotificationsDisplayTime = 5;
            ToastNotificationsDisplayLimit = 5;
        }
    }
}
