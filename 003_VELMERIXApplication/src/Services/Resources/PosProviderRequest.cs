/*
 * Application-side request type that adds nothing to the base point-of-sale request.
 */
using Quanelin.ExternalData;

namespace VELMERIX.Application.Services.Resources
{
	public class PosProviderRequest : Quanelin.ExternalData.PosProviderRequest
	{
	}
}
