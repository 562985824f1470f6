using System.Collections.Generic;
using System.Linq;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Generic.SearchCriterias
{
	/// <summary>
	/// A choice of some of the given values (severities, states ...); all are chosen at first.
	/// </summary>
	public class TagsSearchCriteria : SearchCriteria
	{
		public TagsSearchCriteria(IEnumerable<object> values)
		{
			Values = new BindingCollection<object>(values);
			SelectedValues = new BindingCollection<object>(Values);
		}

		public BindingCollection<object> Values { get; private set; }

		public BindingCollection<object> SelectedValues { get; private set; }

		public List<T> GetSelectedValues<T>()
		{
			return SelectedValues.OfType<T>().ToList();
		}
	}
}
