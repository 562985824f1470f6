/*
 * Contract that supplies a user and password for a host, returning a bool.
 */
namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	public interface IAuthorizationProvider
	{
		bool Authorize(
			object owner,
			string host,
			out string user,
			out string password);
	}
}
