/*
 * Names two exclusivity choices, each labelled by a localized Display name looked up in Resources.
 */
using VELMERIX.Application.Properties;
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Views.Settings.Enums
{
	public enum ExclusivityModeType
	{
		[Display(ResourceType = typeof(Resources), Name = "STR_ExclusivityModeType_AlreadyInUse")] AlreadyInUse = 0,
		[Display(ResourceType = typeof(Resources), Name = "STR_ExclusivityModeType_AllMonitors")] AllMonitors = 1
	}
}
