using Microsoft.Win32;
using VELMERIX.Shared.Helpers;

namespace VELMERIX.Application.Domains
{
	/// <summary>
	/// Tuning values an administrator can set in the current user's registry under the product's
	/// key.
	/// </summary>
	public class DomainRegistry
	{
		/// <summary>
		/// Returns defaultValue when the key or the value is missing or the value is no DWORD.
		/// </summary>
		public int ReadInteger(string name, int defaultValue)
		{
			using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ProductInformation.RegistryRoot))
			{
				object value = key?.GetValue(name);
				return value is int integer ? integer : defaultValue;
			}
		}
	}
}
