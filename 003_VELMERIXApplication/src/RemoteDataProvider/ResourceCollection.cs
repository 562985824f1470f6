using System.Collections.Generic;
using VELMERIX.Application.Services.Resources;

namespace RemoteDataProvider
{
	/// <summary>
	/// The resources of a remote data provider, by identifier.
	/// </summary>
	public class ResourceCollection : Dictionary<int, IResource>
	{
		public void Add(IResource resource)
		{
			this[resource.Identifier] = resource;
		}
	}
}
