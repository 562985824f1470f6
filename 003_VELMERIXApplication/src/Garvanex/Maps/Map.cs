using VELMERIX.Application.Services.Resources;

namespace Garvanex.Maps
{
	/// <summary>
	/// A map of a server (Garvanex's map library, shown in a map view port). The domain's resource
	/// changes carry no maps, so no server creates one yet.
	/// </summary>
	public class Map : Resource
	{
		public Map(Server server = null) : base(server)
		{
			Type = CentralServer.ResourceType.Map;
		}
	}
}
