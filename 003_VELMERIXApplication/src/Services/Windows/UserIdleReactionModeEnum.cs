namespace VELMERIX.Application.Services.Windows
{
	/// <summary>
	/// The stored number of the reaction to an idle user (WindowServicePersistentDataContract);
	/// 0, nothing done, is Views.Settings.Enums.UserIdleReactionType.SystemSettings.
	/// </summary>
	public enum UserIdleReactionModeEnum
	{
		None = 0
	}
}
