/*
 * Toast notification modes with fixed values 0 to 2, each labelled by a resource string;
 * ControlWithToggle is 0, so it is the value of an unset field.
 */
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Services.Notifications.ToastNotifications {
	public enum ToastNotificationsMode {
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_ToastNotificationsMode_ControlWithToggle")]
		ControlWithToggle = 0,
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_ToastNotificationsMode_On")]
		On = 1,
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_ToastNotificationsMode_Off")]
		Off = 2
	}
}
