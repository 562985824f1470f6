/*
 * Exposes the Resource behind a viewport as a read-only property.
 */
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	public interface IViewPortResourceAware
	{
		Resource Resource
		{ get; }

	}
}
