using System;

namespace VELMERIX.Application.Domains.Services
{
	/// <summary>
	/// The parts of the persistent data that can be exported and imported one by one. The domain
	/// saves and loads all of them.
	/// </summary>
	[Flags]
	public enum PersistentDataGroup
	{
		None = 0,
		Settings = 1,
		Connections = 2,
		ConnectionsWithPasswords = 4,
		LocalResources = 8,
		All = Settings | Connections | ConnectionsWithPasswords | LocalResources
	}
}
