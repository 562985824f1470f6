/*
 * Carries one batch of resource and relation additions and removals, tagged with a ServerCookie,
 * in the shape ServerRelations.Update applies. All four lists start empty, and IsEmpty is true
 * only when none has entries.
 */
using System.Collections.Generic;
using VELMERIX.Common;
using Quanelin.DomainResources;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.Resources.Notifications
{
	public class ServerRelationsDelta
	{
		public ServerRelationsDelta()
		{
			AddedResources = new List<int>();
			RemovedResources = new List<int>();
			AddedRelations = new List<Relation>();
			RemovedRelations = new List<Relation>();
		}

		public int ServerCookie { get; set; }

		public List<int> AddedResources { get; set; }
		public List<int> RemovedResources { get; set; }

		public List<Relation> AddedRelations { get; set; }
		public List<Relation> RemovedRelations { get; set; }

		public bool IsEmpty => AddedResources.Count == 0 && RemovedResources.Count == 0 && AddedRelations.Count == 0 && RemovedRelations.Count == 0;
	}
}
