/*
 * Keeps a bound collection of access-control doors in step with server resource updates, and links
 * doors to channels through parent–child relations. Adding and updating a resource share one
 * insert-if-absent path, so each door appears once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Services.Resources
{
	internal class AccessControlDoorsUpdateResourceFilter : IUpdateResourceFilter
	{
		private readonly Server _server;
		private readonly VELMERIX.Common.BindingCollection<AccessControlDoor> _doors;

		public AccessControlDoorsUpdateResourceFilter(Server server, VELMERIX.Common.BindingCollection<AccessControlDoor> doors)
		{
			_server = server;
			_doors = doors;
		}

		public void BeginUpdate()
		{
		}

		public void EndUpdate()
		{
		}

		public void AddResource(IResource resource)
		{
			UpdateResource(resource);
		}

		public void UpdateResource(IResource resource)
		{
			// The cast expects every resource routed here to be an AccessControlDoor, and any
			// other type throws InvalidCastException.
			var door = (AccessControlDoor)resource;
			if (_doors.Contains(door))
				return;
			_doors.Add(door);
		}

		public void RemoveResource(IResource resource)
		{
			_doors.Remove((AccessControlDoor)resource);
		}

		public void AddRelation(int parent, int child)
		{
			// A relation whose parent is not a tracked door is ignored. A child the server cannot
			// find throws. A child that is not a Channel leaves the door unchanged.
			var door = _doors.FirstOrDefault(x => x.Identifier == parent);
			if (door == null)
				return;

			var childResource = _server.FindResource(child);
			if (childResource == null)
				throw new InvalidOperationException();

			var channel = childResource as Channel;
			if (channel != null)
			{
				Trace.Assert(door.Channel == null);
				door.Channel = channel;
			}
		}

		public void RemoveRelation(int parent, int child)
		{
			var door = _doors.FirstOrDefault(x => x.Identifier == parent);
			if (door == null)
				return;

			var childResource = _server.FindResource(child);
			if (childResource == null)
				throw new InvalidOperationException();

			var channel = childResource as Channel;
			if (channel != null)
			{
				Trace.Assert(door.Channel != null);
				door.Channel = null;
			}
		}
	}
}
