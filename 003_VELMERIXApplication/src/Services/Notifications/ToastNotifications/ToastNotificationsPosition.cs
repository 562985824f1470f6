/*
 * Screen corner where toast notifications appear, with fixed values 0 to 3 and a resource string
 * label for each member; TopLeft is 0, so it is the value of an unset field.
 */
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Services.Notifications.ToastNotifications {
	public enum ToastNotificationsPosition {
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_ToastNotificationsPosition_TopLeft")]
		TopLeft = 0,
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_ToastNotificationsPosition_TopRight")]
		TopRight = 1,
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_ToastNotificationsPosition_BottomLeft")]
		BottomLeft = 2,
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_ToastNotificationsPosition_BottomRight")]
		BottomRight = 3
	}
}
