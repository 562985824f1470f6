using System;
using System.Collections.Generic;
using System.IO;

namespace Quanelin.Localization
{
	/// <summary>
	/// The localization table: named strings ("ProductNamePortablePlayer", ...) that product texts
	/// refer to as "$(Key)", and the texts of the numeric identifiers of <see cref="DisplayAttribute"/>.
	/// It is read once from the LocalizationTable.txt resource of this assembly: one "Key=Value" a
	/// line, lines starting with '#' and lines without '=' are skipped.
	/// </summary>
	public static class Helpers
	{
		private const string TableResourceName = "Quanelin.Localization.LocalizationTable.txt";

		private static IReadOnlyDictionary<string, string> _table;

		public static IReadOnlyDictionary<string, string> GetTable()
		{
			if (_table == null)
			{
				_table = LoadTable();
			}
			return _table;
		}

		private static Dictionary<string, string> LoadTable()
		{
			var table = new Dictionary<string, string>();
			using (Stream stream = typeof(Helpers).Assembly.GetManifestResourceStream(TableResourceName))
			{
				if (stream == null)
				{
					throw new InvalidOperationException(String.Format("Resource \"{0}\" is missing", TableResourceName));
				}
				using (var reader = new System.IO.StreamReader(stream))
				{
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						int separator = line.IndexOf('=');
						if (line.StartsWith("#") || separator <= 0)
						{
							continue;
						}
						table[line.Substring(0, separator)] = line.Substring(separator + 1);
					}
				}
			}
			return table;
		}
	}
}
