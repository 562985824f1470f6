/*
 * Escapes and joins strings into one comma-separated string, and splits such a string back into
 * unescaped parts. Empty parts are dropped when splitting, so Join followed by Split loses empty
 * strings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
	public static class CommaSeparatedStringHelper
	{
		public static string Join(IEnumerable<string> strings)
		{
			return string.Join(",", strings.Select(Escape));
		}

		public static List<string> Split(string str)
		{
			return SplitRegex.Split(str)
				.Where(x => !string.IsNullOrEmpty(x))
				.Select(Unescape)
				.ToList();
		}

		private static string Escape(string str)
		{
			return str
				.Replace("\\", "\\\\")
				.Replace(",", "\\,");
		}

		private static string Unescape(string str)
		{
			return str
				.Replace("\\,", ",")
				.Replace("\\\\", "\\");
		}

		/// <summary>
		/// Matches only commas preceded by an even number of backslashes, including none.
		/// </summary>
		private static readonly Regex SplitRegex = new Regex(@"(?<!(^|[^\\])(\\\\)*?\\),", RegexOptions.Compiled);
	}
}
