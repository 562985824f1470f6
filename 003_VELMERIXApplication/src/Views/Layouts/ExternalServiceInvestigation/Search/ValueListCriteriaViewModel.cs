/*
 * View model for a criterion whose choices come from an ExternalServicesValueListCriteria: its
 * ValuesUpdated events fill Values, the user picks one, and GetSelectedIdentifiers translates that
 * pick into the identifiers a given service uses. An optional Any entry means no constraint.
 */
using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Generic.SearchCriterias;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public class ValueListCriteriaViewModel : SearchCriteria
	{
		/// <summary>
		/// Sentinel choice, compared by reference in GetSelectedIdentifiers.
		/// </summary>
		public class AnyValue : ExternalServicesValueListCriteria.Value
		{
			public AnyValue() : base(Resources.STR_Any) { }
		}

		public BindingCollection<ExternalServicesValueListCriteria.Value> Values { get; private set; }
		public ExternalServicesValueListCriteria.Value SelectedValue
		{ get => _selectedValue; set => SetProperty(ref _selectedValue, value); }

		public ValueListCriteriaViewModel(string criteriaName, bool allowAny = true)
		{
			Values = new BindingCollection<ExternalServicesValueListCriteria.Value>();

			if (allowAny)
			{
				_anyValue = new AnyValue();
				Values.Add(_anyValue);
				SelectedValue = _anyValue;
			}

			_valueListCriteria = new ExternalServicesValueListCriteria(criteriaName);
			_valueListCriteria.ValuesUpdated += OnCriteriaValuesUpdated;
		}

		public void SetSelectedServices(ICollection<ExternalService> services)
		{
			_valueListCriteria.SetServices(services);
		}

		public List<string> GetSelectedIdentifiers(ExternalService service, out bool skip)
		{
			// No selection skips the service, Any puts no constraint on it, and a real value the
			// service has no identifiers for also skips it.
			if (SelectedValue == null)
			{
				skip = true;
				return null;
			}
			if (SelectedValue == _anyValue)
			{
				skip = false;
				return null;
			}

			bool found;
			var ret = _valueListCriteria.GetServiceIdentifiers(service, SelectedValue, out found);
			skip = !found;
			return ret;
		}

		public void SetHiddenValueIdentifiers(IEnumerable<string> identifiers)
		{
			// Hidden identifiers are applied only to values added later, so they may be set only
			// while Values is empty.
			if (Values.Count > 0)
			{
				throw new System.NotSupportedException();
			}

			_hiddenValueIdentifiers.Clear();
			_hiddenValueIdentifiers.AddRange(identifiers);
		}

		private IEnumerable<ExternalServicesValueListCriteria.Value> GetVisibleValues(
			IEnumerable<ExternalServicesValueListCriteria.Value> values)
		{
			return values.Where(value => !_hiddenValueIdentifiers.Any(value.MatchIdentifier));
		}

		private void OnCriteriaValuesUpdated(object sender, ExternalServicesValueListCriteria.ValuesUpdatedEventArgs e)
		{
			if (e.AddedValues.Count > 0)
			{
				Values.AddRange(GetVisibleValues(e.AddedValues));
			}
			if (e.RemovedValues.Count > 0)
			{
				Values.RemoveRange(e.RemovedValues);
			}

			// When nothing is selected or the selected value was removed, selection falls back to
			// Any, or to the first value when Any is disabled, or to null when the list is empty.
			if (_selectedValue == null || !Values.Contains(_selectedValue))
			{
				SelectedValue = _anyValue ?? Values.FirstOrDefault();
			}
		}

		private readonly ExternalServicesValueListCriteria _valueListCriteria;
		private readonly List<string> _hiddenValueIdentifiers = new List<string>();
		private readonly AnyValue _anyValue;
		private ExternalServicesValueListCriteria.Value _selectedValue;
	}
}
