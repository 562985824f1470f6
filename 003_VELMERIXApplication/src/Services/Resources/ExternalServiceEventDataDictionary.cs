/*
 * Parses external-service event data from text lines of the form key:value into a dictionary keyed
 * by the upper-cased key. Lines without a colon are skipped, and the value is everything after the
 * first colon. A line whose key starts with __KTITLE__ or __VTITLE__, ignoring case, is not
 * stored. Instead it sets the display title of the key or the value of an entry parsed earlier, so
 * a title line must come after the line it labels. Lookups return the default for absent keys, and
 * the remove variants let callers consume entries as they read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Services.Resources
{
	public class ExternalServiceEventDataDictionary : IEnumerable<KeyValuePair<string, ExternalServiceEventDataValue>>
	{
		/// <summary>
		/// Entries keyed by upper-cased key, while each value keeps the key as written. Lookups do
		/// not upper-case their argument, so callers pass upper-case keys such as "PICTURE".
		/// </summary>
		private readonly Dictionary<string, ExternalServiceEventDataValue> _data = new Dictionary<string, ExternalServiceEventDataValue>();

		private static class Localizer
		{
			/// <summary>
			/// Checked in this order; a key that matches a prefix and has text after it is a title
			/// line.
			/// </summary>
			private static readonly List<Tuple<string, Action<ExternalServiceEventDataValue, ExternalServiceEventDataValue>>> LocalizableProperties = new List<Tuple<string, Action<ExternalServiceEventDataValue, ExternalServiceEventDataValue>>>
			{
				new Tuple<string, Action<ExternalServiceEventDataValue, ExternalServiceEventDataValue>>("__KTITLE__", ApplyKeyLocalization),
				new Tuple<string, Action<ExternalServiceEventDataValue, ExternalServiceEventDataValue>>("__VTITLE__", ApplyValueLocalization),
			};

			/// <summary>
			/// Returns true for any title line whether or not its target exists, so the caller
			/// drops it. Example: after "Speed:50", the line "__VTITLE__speed:Fast" sets the SPEED
			/// entry's ValueTitle to "Fast". A key that is exactly a prefix has an empty remainder
			/// and is stored as an ordinary entry.
			/// </summary>
			public static bool TryLocalize(ExternalServiceEventDataValue value, Dictionary<string, ExternalServiceEventDataValue> existingValues)
			{
				foreach (var lp in LocalizableProperties)
				{
					var localizationValue = IsLocalizationValue(value, lp.Item1);
					if (!string.IsNullOrEmpty(localizationValue))
					{
						var targetValue = existingValues.TryGetOrNull(localizationValue);
						if (targetValue != null)
							lp.Item2(targetValue, value);

						return true;
					}
				}

				return false;
			}

			/// <summary>
			/// Returns the upper-cased rest of the key after a prefix match that ignores case, or
			/// null when the key lacks the prefix.
			/// </summary>
			private static string IsLocalizationValue(ExternalServiceEventDataValue value, string localizationPrefix)
			{
				if (!value.Key.StartsWith(localizationPrefix, true, (CultureInfo)null))
					return null;

				return value.Key.Substring(localizationPrefix.Length).ToUpper();
			}

			/// <summary>
			/// The first argument is the entry being labelled, and the second is the title line
			/// whose value becomes the title.
			/// </summary>
			private static void ApplyKeyLocalization(ExternalServiceEventDataValue value, ExternalServiceEventDataValue localizationValue)
			{
				value.KeyTitle = localizationValue.Value;
			}

			private static void ApplyValueLocalization(ExternalServiceEventDataValue value, ExternalServiceEventDataValue localizationValue)
			{
				value.ValueTitle = localizationValue.Value;
			}
		}

		#region Construction / Destruction

		/// <summary>
		/// Parses the whole text at construction; a null argument throws on Replace.
		/// </summary>
		public ExternalServiceEventDataDictionary(string data)
		{
			Parse(data);
		}

		#endregion

		#region Public Properties

		public Dictionary<string, ExternalServiceEventDataValue>.KeyCollection Keys => _data.Keys;

		/// <summary>
		/// Get returns the default for a missing key; set stores under the key exactly as given,
		/// without upper-casing it.
		/// </summary>
		public ExternalServiceEventDataValue this[string key]
		{
			get => _data.GetOrDefault(key);
			set => _data[key] = value;
		}

		#endregion

		#region Public Methods

		public IEnumerator<KeyValuePair<string, ExternalServiceEventDataValue>> GetEnumerator()
		{
			return _data.GetEnumerator();
		}

		public bool Remove(string key)
		{
			return _data.Remove(key);
		}

		public ExternalServiceEventDataValue TryGet(string key)
		{
			return _data.GetOrDefault(key);
		}

		/// <summary>
		/// Returns the raw value, or null when the key is absent.
		/// </summary>
		public string TryGetValue(string key)
		{
			var item = _data.GetOrDefault(key);
			if (item == null)
				return null;

			return item.Value;
		}

		/// <summary>
		/// Returns the display title, which equals the raw value unless a __VTITLE__ line replaced
		/// it.
		/// </summary>
		public string TryGetValueTitle(string key)
		{
			var item = _data.GetOrDefault(key);
			if (item == null)
				return null;

			return item.ValueTitle;
		}

		public ExternalServiceEventDataValue TryGetAndRemove(string key)
		{
			return _data.TryGetAndRemove(key);
		}

		/// <summary>
		/// Returns the removed entry's raw value, or null when nothing was removed.
		/// </summary>
		public string TryGetValueAndRemove(string key)
		{
			var value = TryGetAndRemove(key);
			if (value == null)
				return null;

			return value.Value;
		}

		#endregion

		#region IEnumerable Implementation

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region Private Methods

		private void Parse(string data)
		{
			// Carriage returns are removed first, so CRLF and LF line ends split into the same
			// lines.
			foreach (var strLine in data.Replace("\r", string.Empty).Split('\n'))
			{
				var idx = strLine.IndexOf(':');
				if (idx < 0)
					continue;

				// Splits at the first colon: "A:b:c" gives key "A" and value "b:c". Neither part
				// is trimmed.
				var item = new ExternalServiceEventDataValue(strLine.Substring(0, idx), strLine.Substring(idx + 1));
				if (Localizer.TryLocalize(item, _data))
					continue;

				// A later line with the same key, in any letter case, replaces the earlier entry.
				_data[item.Key.ToUpper()] = item;
			}
		}
		#endregion
	}

	/// <summary>
	/// One parsed entry. KeyTitle and ValueTitle start equal to the raw key and value, and only
	/// title lines change them.
	/// </summary>
	public class ExternalServiceEventDataValue
	{
		#region Construction / Destruction

		public ExternalServiceEventDataValue(string key, string value)
		{
			KeyTitle = Key = key;
			ValueTitle = Value = value;
		}

		#endregion

		#region Public Properties

		public string Key { get; set; }
		public string KeyTitle { get; set; }
		public string Value { get; set; }
		public string ValueTitle { get; set; }

		#endregion
	}
}
