namespace VELMERIX.Application.Domains
{
	/// <summary>
	/// The host program as the domain sees it.
	/// </summary>
	public interface IApplication
	{
		/// <summary>
		/// Starts an orderly shutdown: the domain is deactivated and the program ends.
		/// </summary>
		void InitiateShutdown();
	}
}
