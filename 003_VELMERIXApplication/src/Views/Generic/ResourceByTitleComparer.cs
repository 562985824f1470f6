/*
 * Orders resources by Title with an ordinal, case-sensitive comparison, shared through one static
 * Instance.
 */
using System.Collections.Generic;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Generic
{
	public class ResourceByTitleComparer : Comparer<IResource>
	{
		public static ResourceByTitleComparer Instance { get; } = new ResourceByTitleComparer();

		public override int Compare(IResource x, IResource y)
		{
			return string.CompareOrdinal(x.Title, y.Title);
		}
	}
}
