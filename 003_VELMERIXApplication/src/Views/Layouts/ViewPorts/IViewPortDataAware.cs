/*
 * Exposes a view port's ViewPortData through a read-only property.
 */
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	internal interface IViewPortDataAware
	{
		ViewPortData ViewPortData { get; }
	}
}
