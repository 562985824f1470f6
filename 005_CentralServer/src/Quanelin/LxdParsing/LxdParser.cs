namespace Quanelin.LxdParsing
{
	/// <summary>
	/// Has no members yet.
	/// </summary>
	public class LxdParser
	{
	}
}
