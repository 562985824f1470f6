#region Namespaces

using System;

#endregion

namespace VELMERIX.Application.Services.Resources.Extensions
{
	/// <summary>
	/// Extension methods for external service events.
	/// </summary>
	public static class ExternalServiceEventExtensions
	{
		/// <summary>
		/// Parses the event data in the event object.
		/// </summary>
		/// <remarks>
		/// Event data is made up of colon-separated key/value pairs 
		/// </remarks>
		/// <param name="e">The external service event object.</param>
		public static ExternalServiceEventDataDictionary ParseEventData(
			this Quanelin.DomainResources.ExternalServiceEvent e)
		{
			// Removing carriage returns first lets CRLF and LF text split the same way, so values
			// never keep a trailing "\r". Blank lines become empty fields and are dropped below
			// because they hold no colon.
			string[] fields = e.EventData.Replace("\r", String.Empty).Split('\n');

			ExternalServiceEventDataDictionary results = new ExternalServiceEventDataDictionary(string.Empty);

			foreach (string field in fields)
			{
				// Only the first colon separates, so "TIME:12:30" gives key "TIME" and value
				// "12:30".
				int keyValueSeparator = field.IndexOf(':');
				if (keyValueSeparator >= 0)
				{
					string key = field.Substring(0, keyValueSeparator);
					string value = field.Substring(keyValueSeparator + 1);

					// Indexer assignment means a repeated key, in any letter case, keeps the last
					// value instead of throwing.
					results[key.ToUpper()] = new ExternalServiceEventDataValue(key, value);
				}
			}

			return results;
		}
	}
}
