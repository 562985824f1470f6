/*
 * A resource that is an access control item, with a channel and status updates.
 */
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources {
    public interface IAccessControlItem : IResource {

		int AccessControlIdentifier { get; }

		AccessControl AccessControl { get; set; }

		Channel Channel { get; set; }

		void UpdateStatus(AccessControlItemStatusValue status);
	}
}
