namespace Quanelin.DataProviders
{
    /// <summary>
    /// Base class for objects that represent data provider's response items.
    /// </summary>
	public class Response
	{
	}
}
