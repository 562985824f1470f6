/*
 * Declares a class whose only constructor does nothing.
 */
namespace Quanelin.Localization
{
	public class NativeLocaleHelper
	{
public NativeLocaleHelper()
		{} // NativeLocaleHelper
	}
}
