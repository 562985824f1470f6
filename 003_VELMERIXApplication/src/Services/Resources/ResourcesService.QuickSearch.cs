using System;
using System.Collections.Generic;
using System.Linq;

namespace VELMERIX.Application.Services.Resources
{
	public partial class ResourcesService
	{
		/// <summary>
		/// The resources of all servers and the local layouts whose identifier is the text (Id) or
		/// whose title holds it (Title). The client keeps no quick-access numbers, so QuickAccess
		/// alone finds nothing.
		/// </summary>
		public IEnumerable<QuickSearchResource> FindResources(string text, ResourceQuickSearchScope scope)
		{
			if (string.IsNullOrEmpty(text))
				return Enumerable.Empty<QuickSearchResource>();

			var resources = Servers.SelectMany(x => x.Resources).Cast<IResource>().Concat(Layouts).Concat(LayoutSequences);
			return resources.Where(x =>
					(scope.HasFlag(ResourceQuickSearchScope.Id) && x.Identifier.ToString() == text) ||
					(scope.HasFlag(ResourceQuickSearchScope.Title) && x.Title != null && x.Title.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0))
				.Select(x => new QuickSearchResource(x));
		}
	}
}
