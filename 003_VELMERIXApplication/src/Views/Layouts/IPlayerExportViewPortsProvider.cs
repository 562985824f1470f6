/*
 * Returns the viewports to export and, through an out parameter, the selected one.
 */
using Quanelin.Export;
using System.Collections.Generic;

namespace VELMERIX.Application.Views.Layouts
{
	public interface IPlayerExportViewPortsProvider
	{
		List<ExportViewPort> GetExportViewPorts(out ExportViewPort selectedViewPort);
	}
}
