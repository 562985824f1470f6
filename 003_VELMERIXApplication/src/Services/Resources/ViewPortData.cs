using System;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// What one viewport of a layout shows: a resource of a server, named by the server's and the
	/// resource's identifiers, and the viewport's own saved data. An empty one shows nothing.
	/// </summary>
	public class ViewPortData
	{
		public ViewPortData()
		{
			CustomDataStorage = new DataContractsStorage();
		}

		public ViewPortData(IResource resource) : this()
		{
			if (resource != null)
			{
				ServerIdentifier = resource.ServerIdentifier;
				ResourceIdentifier = resource.Identifier;
			}
		}

		public Guid ServerIdentifier { get; set; }

		public int ResourceIdentifier { get; set; }

		public DataContractsStorage CustomDataStorage { get; set; }

		public bool IsEmpty => ServerIdentifier == Guid.Empty && ResourceIdentifier == 0;

		public bool IsSameSource(IResource resource)
		{
			if (resource == null)
			{
				return IsEmpty;
			}
			return resource.ServerIdentifier == ServerIdentifier && resource.Identifier == ResourceIdentifier;
		}
	}
}
