/*
 * Notification item kinds numbered zero to three in declaration order, each linked by a Display
 * attribute to a resource-string name; System is zero and is therefore the default of an unset
 * field.
 */
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Services.Notifications
{
    public enum NotificationItemType
    {
        [Display(ResourceType = typeof(VELMERIX.Application.Properties.Resources), Name = "STR_NotificationItemType_System")]
        System,

        [Display(ResourceType = typeof(VELMERIX.Application.Properties.Resources), Name = "STR_NotificationItemType_Analytics")]
        Analytics,

        [Display(ResourceType = typeof(VELMERIX.Application.Properties.Resources), Name = "STR_NotificationItemType_Code")]
        Code,

        [Display(ResourceType = typeof(VELMERIX.Application.Properties.Resources), Name = "STR_NotificationItemType_ExternalService")]
        ExternalService
    }
}
