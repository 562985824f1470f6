using System;
using Quanelin.Serialization;
using VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts;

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

		/// <summary>
		/// A viewport of a server's layout: the server's object it shows (none: empty) and its lock.
		/// </summary>
		public ViewPortData(Guid serverIdentifier, Quanelin.DomainResources.LayoutViewPort viewPort) : this()
		{
			if (viewPort.ObjectId != 0)
			{
				ServerIdentifier = serverIdentifier;
				ResourceIdentifier = viewPort.ObjectId;
			}
			CustomDataStorage.Add(new ViewPortExtendedDataContract { IsLocked = viewPort.IsLocked });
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
