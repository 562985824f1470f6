/*
 * A tab whose access controls can be added, removed, refreshed or cleared.
 */
using Quanelin.DomainResources;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.AccessControls {
    public interface IAccessControlTab {

		void AddAccessControl(AccessControl accessControl);

		void RemoveAccessControl(AccessControl accessControl);

		void Refresh();

		void Clear();
	}
}
