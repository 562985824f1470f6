namespace VELMERIX.Application.Domains
{
	/// <summary>
	/// The roles one executable can run in.
	/// </summary>
	public enum ApplicationMode
	{
		Monitor,
		PortablePlayer
	}
}
