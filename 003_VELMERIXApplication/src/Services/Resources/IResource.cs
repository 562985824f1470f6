/*
 * Common contract of a resource on a server: identifier, type and original type, title and icon
 * with change events, and a Removed event. It also has an update from an object, removal, a local
 * flag and a lookup of children by type.
 */
using System;
using System.Collections.Generic;
using CentralServer;

namespace VELMERIX.Application.Services.Resources {
    public interface IResource {

		event EventHandler Removed;

		event EventHandler TitleChanged;

		event EventHandler IconChanged;

		int Identifier { get; set; }

		Guid ServerIdentifier { get; }		
		
		ResourceType Type { get; }
		
		ResourceType OriginalType { get; }

		string Title { get; set; }
		
		bool IsLocal { get; }

		Server Server { get; }
		
		object Icon { get; set; }
		
		void Update(object quanelin);

		void Remove();
		
		IEnumerable<TResource> GetChildren<TResource>() where TResource : class, IResource;
	}
}
