namespace VELMERIX.Application.Domains.Services
{
	/// <summary>
	/// Where persistent data handed to a service comes from.
	/// </summary>
	public enum PersistentDataSource
	{
		/// <summary>
		/// The configuration an administrator placed beside the program; loaded before the user's.
		/// </summary>
		Administrator,

		/// <summary>
		/// The user's own data, saved by the domain.
		/// </summary>
		User
	}
}
