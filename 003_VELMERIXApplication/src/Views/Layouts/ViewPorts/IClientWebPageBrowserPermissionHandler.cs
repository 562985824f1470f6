/*
 * Maps the requested CefSharp media access permissions to the permissions that are allowed.
 */
using CefSharp;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	public interface IClientWebPageBrowserPermissionHandler
	{
		MediaAccessPermissionType GetAllowedPermissions(MediaAccessPermissionType requested);
	}
}
