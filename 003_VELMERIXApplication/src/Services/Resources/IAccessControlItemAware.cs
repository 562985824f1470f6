using Quanelin.DomainResources;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Services.Resources {
    /// <summary>
    /// Interface for classes that can provide an access control item.
    /// </summary>
    internal interface IAccessControlItemAware {

		/// <summary>
		/// Returns the concrete AccessControlItem type, not the IAccessControlItem interface.
		/// </summary>
		AccessControlItem GetAccessControlItem();
    }
}
