/*
 * Lists the startup choices, each labelled by a Display attribute that names a localized string in
 * Resources.
 */
using VELMERIX.Application.Properties;
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Views.Settings.Enums
{
	public enum AppStartupType
	{
		[Display(ResourceType = typeof(Resources), Name = "STR_AppStartupType_Regular")] Regular = 0,
		[Display(ResourceType = typeof(Resources), Name = "STR_AppStartupType_Lock")] Lock = 1,
		[Display(ResourceType = typeof(Resources), Name = "STR_AppStartupType_Exclusivity")] Exclusivity = 2,
		/// <summary>
		/// Value 3 equals Lock (1) OR Exclusivity (2), although the enum carries no Flags
		/// attribute.
		/// </summary>
		[Display(ResourceType = typeof(Resources), Name = "STR_AppStartupType_LockAndExclusivity")] LockAndExclusivity = 3
	}
}
