/*
 * Idle reactions: SystemSettings (0, the enum's default value) follows system settings, and
 * BlockScreenSaver blocks the screen saver.
 */
using VELMERIX.Application.Properties;
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Views.Settings.Enums
{
	public enum UserIdleReactionType
	{
		[Display(ResourceType = typeof(Resources), Name = "STR_IdleReactionType_SystemSettings")] SystemSettings = 0,
		[Display(ResourceType = typeof(Resources), Name = "STR_IdleReactionType_BlockScreenSaver")] BlockScreenSaver = 1
	}
}
