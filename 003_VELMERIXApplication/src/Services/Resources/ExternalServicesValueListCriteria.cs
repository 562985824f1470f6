using System;
using System.Collections.Generic;
using System.Linq;
using Quanelin.Serialization.ExternalServices;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// Gathers the values of one value-list criterion over a set of external services. Values of
	/// several services with one title are one <see cref="Value"/>; each service keeps its own
	/// identifiers for it. Changing the services reports the values that came and went.
	/// </summary>
	public class ExternalServicesValueListCriteria
	{
		public class Value
		{
			public Value(string title)
			{
				Title = title;
			}

			public string Title { get; private set; }

			/// <summary>
			/// The identifiers of this value, for each service that has it.
			/// </summary>
			internal Dictionary<ExternalService, List<string>> Identifiers { get; } = new Dictionary<ExternalService, List<string>>();

			public bool MatchIdentifier(string identifier)
			{
				return Identifiers.Values.Any(x => x.Contains(identifier));
			}

			public override string ToString()
			{
				return Title;
			}
		}

		public class ValuesUpdatedEventArgs : EventArgs
		{
			public ValuesUpdatedEventArgs(List<Value> addedValues, List<Value> removedValues)
			{
				AddedValues = addedValues;
				RemovedValues = removedValues;
			}

			public List<Value> AddedValues { get; private set; }

			public List<Value> RemovedValues { get; private set; }
		}

		private readonly string _criteriaName;
		private readonly List<Value> _values = new List<Value>();

		public ExternalServicesValueListCriteria(string criteriaName)
		{
			_criteriaName = criteriaName;
		}

		public event EventHandler<ValuesUpdatedEventArgs> ValuesUpdated;

		/// <summary>
		/// Takes the values of the criterion from these services. A value that stays keeps its
		/// object; ValuesUpdated tells the added and the removed ones.
		/// </summary>
		public void SetServices(ICollection<ExternalService> services)
		{
			var previous = _values.ToList();
			foreach (var value in _values)
			{
				value.Identifiers.Clear();
			}

			var added = new List<Value>();
			foreach (var service in services)
			{
				ExternalServiceCriteria criteria;
				if (!service.Criterias.TryGetValue(_criteriaName, out criteria) || !ExternalServiceValueListCriteria.IsCorrectTypeAndClass(criteria))
				{
					continue;
				}

				foreach (var serviceValue in new ExternalServiceValueListCriteria(criteria).Values)
				{
					var value = _values.FirstOrDefault(x => x.Title == serviceValue.Title);
					if (value == null)
					{
						value = new Value(serviceValue.Title);
						_values.Add(value);
						added.Add(value);
					}

					List<string> identifiers;
					if (!value.Identifiers.TryGetValue(service, out identifiers))
					{
						value.Identifiers[service] = identifiers = new List<string>();
					}
					identifiers.Add(serviceValue.Identifier);
				}
			}

			var removed = previous.Where(x => x.Identifiers.Count == 0).ToList();
			_values.RemoveAll(removed.Contains);

			if (added.Count > 0 || removed.Count > 0)
			{
				ValuesUpdated?.Invoke(this, new ValuesUpdatedEventArgs(added, removed));
			}
		}

		/// <summary>
		/// The service's identifiers of the value; found is false when the service does not have it.
		/// </summary>
		public List<string> GetServiceIdentifiers(ExternalService service, Value value, out bool found)
		{
			List<string> identifiers;
			found = value.Identifiers.TryGetValue(service, out identifiers);
			return found ? identifiers.ToList() : null;
		}
	}
}
