/*
 * Builds the search-criteria panel for external services from the criteria the services advertise,
 * and turns the user's entries into a per-service map from criterion name to values for a query.
 * Update merges criteria from all groups under keys of name, type and class, creates one view
 * model per key and records which services advertised it; keys left with no services are removed
 * and disposed. A time interval criterion is always present and is read through Since and Till,
 * not through GetCriterias. SetSelectedServices, GetCriterias and SetImageCriteriaFromRenderSource
 * act only on the criteria the last Update left in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quanelin.Serialization.ExternalServices;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Generic.SearchCriterias;
using VELMERIX.Common.Extensions;
using Ralsavel.Diagnostics;
using Newtonsoft.Json;
using ViewPortRendering;
using ExternalServiceCriteria = Quanelin.Serialization.ExternalServices.ExternalServiceCriteria;
using ExternalServiceCriteriaObjectIdentifiers = Quanelin.Serialization.ExternalServices.ExternalServiceCriteriaObjectIdentifiers;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public class ExternalServiceSearchCriteriasViewModel : SearchCriteriasViewModel, IDisposable
	{
		public ExternalServiceSearchCriteriasViewModel()
		{
			IsCancelable = true;
			AllowSearch = false;

			// The interval criterion is added once here and is never stored in _criterias, so
			// Update never removes it.
			AddCriteria(_intervalCriteria);
		}

		public DateTime Since => _intervalCriteria.Since;
		public DateTime Till => _intervalCriteria.Till;

		public void Update(IEnumerable<ExternalServiceGroup> groups)
		{
			var mergedNames = new Dictionary<string, CriteriaKey>();//criteria name to criteria object
			// Names seen with two different keys during this pass; any later criterion with such a
			// name is ignored.
			var invalidNames = new HashSet<string>();

			// Clearing only the service sets keeps existing view models, and what the user entered
			// in them, for keys that are advertised again.
			foreach (var pair in _criterias)
			{
				pair.Value.Services.Clear();
			}

			foreach (var group in groups)
			{
				foreach (var service in group.Services)
				{
					foreach (var criteria in service.Criterias.Values)
					{
						if (invalidNames.Contains(criteria.Name) || !IsCriteriaKnown(criteria))
						{
							continue;
						}

						var criteriaKey = new CriteriaKey(criteria);
						var savedKey = mergedNames.TryGetOrNull(criteria.Name);
						if (savedKey != null)
						{
							// Example: service A offers "plate" as String and service B offers
							// "plate" as a ValueList; the keys differ, so after B the name is
							// skipped, while A stays recorded under the String key.
							if (!savedKey.Equals(criteriaKey))
							{
								invalidNames.Add(criteria.Name);
								continue;
							}
						}
						else
						{
							mergedNames[criteria.Name] = criteriaKey;
						}

						// A view model is created only for a key not already present, and
						// CreateCriteriaViewModel also inserts it into the panel.
						var criteriaData = _criterias.TryGetOrNull(criteriaKey);
						if (criteriaData == null)
						{
							_criterias[criteriaKey] = criteriaData = new CriteriaData(
								criteria.Name, CreateCriteriaViewModel(criteria));
						}

						criteriaData.Services.Add(service);
					}
				}
			}

			// ToList takes a snapshot because removing from a Dictionary while enumerating it
			// throws InvalidOperationException.
			foreach (var pair in _criterias.Where(p => p.Value.Services.Count == 0).ToList())
			{
				var criteriaData = _criterias[pair.Key];
				RemoveCriteriaViewModel(criteriaData.ViewModel);
				_criterias.Remove(pair.Key);
			}
		}

		public void SetSelectedServices(ICollection<ExternalService> services)
		{
			foreach (var criteriaData in _criterias.Values)
			{
				// Only value-list criteria use the selected services; the other kinds are passed
				// over.
				if (!(criteriaData.ViewModel is ValueListCriteriaViewModel valueListVm))
				{
					continue;
				}

				valueListVm.SetSelectedServices(services);
			}
		}

		/// <summary>
		/// Adds one entry for each criterion that has a value for the service and returns true;
		/// returns false as soon as any criterion sets skip, for example when text is entered in a
		/// string criterion the service did not advertise. The dictionary may then already hold
		/// entries from criteria checked earlier.
		/// </summary>
		public bool GetCriterias(ExternalService service, Dictionary<string, List<string>> criterias)
		{
			foreach (var pair in _criterias)
			{
				// Update leaves at most one key per name, so this only fails when the dictionary
				// passed in already holds that name.
				Trace.Assert(!criterias.ContainsKey(pair.Value.Name));
				var values = pair.Value.GetValues(service, out var skip);
				if (skip)
				{
					return false;
				}
				if (values != null)
				{
					criterias[pair.Value.Name] = values;
				}
			}
			return true;
		}

		public void SetImageCriteriaFromRenderSource(ViewPortSource renderSource)
		{
			foreach (var criteriaData in _criterias.Values)
			{
				if (!(criteriaData.ViewModel is ImageCriteriaViewModel imageVm))
				{
					continue;
				}

				imageVm.SetSampleFromRenderSource(renderSource);
				// Only the first image criterion found receives the sample.
				break;
			}
		}

		public void Dispose()
		{
			_intervalCriteria.Dispose();
			Criterias.OfType<IDisposable>().DisposeAll();
		}

		/// <summary>
		/// Filters out criteria this panel cannot show, so the ArgumentException branches in
		/// CreateCriteriaViewModel are not reached from Update.
		/// </summary>
		private bool IsCriteriaKnown(ExternalServiceCriteria criteria)
		{
			switch (criteria.Type)
			{
				case ExternalServiceCriteriaType.String:
					return true;
				case ExternalServiceCriteriaType.Custom:
					// doesn't matter what type is presented in criteria as long as:
					// - it has name (it is in this cycle)
					// - type Custom
					// - class specifies viewmodel to attach (value list or image matching)
					// all of this satisfies this whole cycle
					return criteria.Class == ExternalServiceCriteriaObjectIdentifiers.Image
						|| criteria.Class == ExternalServiceCriteriaObjectIdentifiers.ValueList;
				default:
					return false;
			}
		}

		private SearchCriteria CreateCriteriaViewModel(ExternalServiceCriteria criteria)
		{
			SearchCriteria ret;
			bool sameBlock = false;

			switch (criteria.Type)
			{
				case ExternalServiceCriteriaType.String:
					ret = new StringSearchCriteria { Title = criteria.Title };
					break;
				case ExternalServiceCriteriaType.Custom:
					if (criteria.Class == ExternalServiceCriteriaObjectIdentifiers.Image)
					{
						ret = new ImageCriteriaViewModel();
						sameBlock = true;
					}
					else if (criteria.Class == ExternalServiceCriteriaObjectIdentifiers.ValueList)
					{
						ret = new ValueListCriteriaViewModel(criteria.Name)
						{
							Title = criteria.Title
						};
					}
					else throw new ArgumentException();
					break;
				default:
					throw new ArgumentException();
			}

			// Image criteria go to index 0, above all others; string and value-list criteria are
			// appended after the existing ones.
			InsertCriteria(sameBlock ? 0 : Criterias.Count, ret);
			return ret;
		}

		private void RemoveCriteriaViewModel(SearchCriteria vm)
		{
			RemoveCriteria(vm);
			vm.SafeDispose();
		}

		/// <summary>
		/// Dictionary key that identifies a criterion by name, type and class together; the
		/// constructor throws on a null name, so GetHashCode can call _name.GetHashCode without a
		/// null check.
		/// </summary>
		private class CriteriaKey : IEquatable<CriteriaKey>
		{
			public CriteriaKey(ExternalServiceCriteria criteria)
			{
				if (criteria == null || criteria.Name == null)
				{
					throw new ArgumentNullException();
				}

				_name = criteria.Name;
				_type = criteria.Type;
				_class = criteria.Class;
			}

			public bool Equals(CriteriaKey other)
			{
				if (other == null)
				{
					return false;
				}

				return _name == other._name && _type == other._type && _class == other._class;
			}

			public override int GetHashCode()
			{
				return _name.GetHashCode() ^ _type.GetHashCode() ^ _class.GetHashCode();
			}

			public override string ToString()
			{
				return $"name {_name}, type {_type}, class {_class}";
			}

			private readonly string _name;
			private readonly ExternalServiceCriteriaType _type;
			private readonly Guid _class;
		}

		/// <summary>
		/// Pairs one criterion's view model with the set of services that advertised it in the last
		/// Update.
		/// </summary>
		private class CriteriaData
		{
			public CriteriaData(string name, SearchCriteria vm)
			{
				Name = name;
				ViewModel = vm;
			}

			public string Name { get; private set; }
			public SearchCriteria ViewModel { get; private set; }

			public HashSet<ExternalService> Services { get; private set; } = new HashSet<ExternalService>();

			/// <summary>
			/// Returns null with skip false when the criterion has no input, and null with skip
			/// true when it has input but the service did not advertise it. Otherwise it returns a
			/// one-element list: the text, the serialized cropped image with its accuracy, or the
			/// JSON of the selected identifiers.
			/// </summary>
			public List<string> GetValues(ExternalService service, out bool skip)
			{
				skip = false;

				if (ViewModel is StringSearchCriteria stringVm)
				{
					if (string.IsNullOrWhiteSpace(stringVm.Criteria))
					{
						return null;
					}

					if (!Services.Contains(service))
					{
						skip = true;
						return null;
					}

					return new List<string> { stringVm.Criteria };
				}
				if (ViewModel is ImageCriteriaViewModel imageVm)
				{
					if (!imageVm.GetCroppedImageAsBase64(out var data))
					{
						return null;
					}

					if (!Services.Contains(service))
					{
						skip = true;
						return null;
					}

					var imageCriteria = new ImageCriteriaValue(data, imageVm.Accuracy);
					return new List<string> { imageCriteria.Serialize() };
				}
				if (ViewModel is ValueListCriteriaViewModel valueListVm)
				{
					// A value list decides support itself from the selected value, so Services is
					// not checked for this kind.
					var values = valueListVm.GetSelectedIdentifiers(service, out skip);
					if (skip || values == null)
					{
						return null;
					}

					return new List<string> { JsonConvert.SerializeObject(values) };
				}

				// Reached only when the stored view model is none of the three types that
				// CreateCriteriaViewModel creates.
				throw new System.InvalidOperationException();
			}
		}

		private readonly Dictionary<CriteriaKey, CriteriaData> _criterias = new Dictionary<CriteriaKey, CriteriaData>();
		private readonly IntervalSearchCriteria _intervalCriteria = new IntervalSearchCriteria(TimeIntervalSelectionUsageLocation.ExternalService);
	}
}
