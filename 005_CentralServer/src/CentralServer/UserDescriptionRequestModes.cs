namespace CentralServer
{
	/// <summary>
	/// Request mode for user descriptions.
	/// </summary>
	public enum UserDescriptionRequestModes
	{
		/// <summary>
		/// No user description requested.
		/// </summary>
		NoRequest = 0,

		/// <summary>
		/// Request user description.
		/// </summary>
		RequestDescription,
	}
}
