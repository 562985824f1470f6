/*
 * Event data carrying the access controls added and removed in one update; both lists stay null
 * until set.
 */
using System.Collections.Generic;
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	public class AccessControlsUpdatedEventArgs
	{
		public List<AccessControl> Added { get; set; }
		public List<AccessControl> Removed { get; set; }
	}
}
