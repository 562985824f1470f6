using System;
using System.Collections.Generic;
using System.Linq;

namespace VELMERIX.Application.Services.Resources
{
	public partial class ResourcesService
	{
		/// <summary>
		/// The resources the servers' quick-access entries give the text to (QuickAccess), then those
		/// of all servers and the local layouts whose identifier is the text (Id) or whose title
		/// holds it (Title).
		/// </summary>
		public IEnumerable<QuickSearchResource> FindResources(string text, ResourceQuickSearchScope scope)
		{
			if (string.IsNullOrEmpty(text))
				return Enumerable.Empty<QuickSearchResource>();

			var quickAccess = scope.HasFlag(ResourceQuickSearchScope.QuickAccess)
				? Servers.SelectMany(x => x.FindQuickAccessResources(text)).Cast<IResource>()
				: Enumerable.Empty<IResource>();
			var resources = Servers.SelectMany(x => x.Resources).Cast<IResource>().Concat(Layouts).Concat(LayoutSequences);
			return quickAccess.Concat(resources.Where(x =>
					(scope.HasFlag(ResourceQuickSearchScope.Id) && x.Identifier.ToString() == text) ||
					(scope.HasFlag(ResourceQuickSearchScope.Title) && x.Title != null && x.Title.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)))
				.Distinct()
				.Select(x => new QuickSearchResource(x));
		}
	}
}
