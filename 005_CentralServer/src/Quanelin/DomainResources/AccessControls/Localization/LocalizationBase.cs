// ReSharper disable once CheckNamespace
namespace Quanelin.DomainResources.AccessControls.Localization
{
	partial class LocalizationBase
	{
		/// <summary>
		/// The text of a generic token from the localization table, which holds the texts by their
		/// identifier; a token without an identifier or text reads as the given default.
		/// </summary>
		public string GetString(string token, string @default)
		{
			int identifier;
			string text;
			if (token != null && Strings.TryGetValue(token, out identifier)
				&& Quanelin.Localization.Helpers.GetTable().TryGetValue(identifier.ToString(), out text))
			{
				return text;
			}
			return @default;
		}
	}
}
