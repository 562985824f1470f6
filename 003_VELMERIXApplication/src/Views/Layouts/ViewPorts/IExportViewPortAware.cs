/*
 * Lets a view port supply an ExportViewPort object on request.
 */
using Quanelin.Export;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	public interface IExportViewPortAware
	{
		ExportViewPort GetExportViewPort();
	}
}
