/*
 * Holds one ResourceManager, created once by the static constructor and shared through a static
 * property.
 */
using Quanelin;

namespace VELMERIX.Application.Services.Resources
{
	public static class DomainResourceManagerFactory
	{
		public static ResourceManager ResourceManager { get; private set; }

		static DomainResourceManagerFactory()
		{
			ResourceManager = new ResourceManager();
		}
	}
}
