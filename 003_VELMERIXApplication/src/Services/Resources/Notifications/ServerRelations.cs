/*
 * Tracks one server's resource ids and child-to-parent relations, kept current by applying deltas,
 * and lists the ancestors of a resource. Update applies relation and resource removals first, then
 * additions. A relation is added only if both ends are in the resource set at that point.
 */
using System;
using System.Collections.Generic;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Services.Resources.Notifications
{
	public class ServerRelations
	{
		private readonly SortedSet<int> _resources = new SortedSet<int>();
		private readonly Dictionary<int, SortedSet<int>> _relations = new Dictionary<int, SortedSet<int>>();

		public ServerRelations(int serverCookie)
		{
			ServerCookie = serverCookie;
		}

		public int ServerCookie { get; private set; }

		public void Update(ServerRelationsDelta delta)
		{
			foreach (var relation in delta.RemovedRelations)
			{
				var parents = _relations.TryGetOrNull(relation.ChildId);

				if (parents == null)
					continue;

				parents.Remove(relation.ParentId);

				// Empty parent sets are dropped so lookups return null for resources without
				// parents.
				if (parents.Count <= 0)
					_relations.Remove(relation.ChildId);
			}

			foreach (var removedResource in delta.RemovedResources)
				_resources.Remove(removedResource);

			foreach (var addedResource in delta.AddedResources)
				_resources.Add(addedResource);

			foreach (var relation in delta.AddedRelations)
			{
				if (!_resources.Contains(relation.ChildId) || !_resources.Contains(relation.ParentId))
					continue;

				_relations.GetOrCreate(relation.ChildId).Add(relation.ParentId);
			}
		}

		/// <summary>
		/// Yields direct parents in ascending order, then each parent's ancestors recursively. An
		/// ancestor reached by several paths repeats: with C→{A, B} and B→{A}, GetParents(C) yields
		/// A, B, A.
		/// </summary>
		public IEnumerable<int> GetParents(int child)
		{
			var parents = _relations.TryGetOrNull(child);

			if (parents == null)
				yield break;

			foreach (var parent in parents)
				yield return parent;

			foreach (var parent in parents)
			{
				var parentParents = GetParents(parent);

				foreach (var parentParent in parentParents)
					yield return parentParent;
			}
		}
	}
}
