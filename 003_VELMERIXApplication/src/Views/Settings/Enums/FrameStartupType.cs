/*
 * Startup states for the main window, each labelled by a localized string whose key uses the
 * STR_MainWindowStartupType_ prefix.
 */
using VELMERIX.Application.Properties;
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Views.Settings.Enums
{
	public enum FrameStartupType
	{
		[Display(ResourceType = typeof(Resources), Name = "STR_MainWindowStartupType_Restore")] Restore = 0,
		[Display(ResourceType = typeof(Resources), Name = "STR_MainWindowStartupType_Maximized")] Maximized = 1,
		[Display(ResourceType = typeof(Resources), Name = "STR_MainWindowStartupType_FullScreen")] FullScreen = 2,
	}
}
