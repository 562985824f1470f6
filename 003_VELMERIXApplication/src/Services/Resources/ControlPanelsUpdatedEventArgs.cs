/*
 * Event data carrying one list of control panels, null until assigned.
 */
using System.Collections.Generic;
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	public class ControlPanelsUpdatedEventArgs
	{
		public List<Quanelin.DomainResources.ControlPanel> ControlPanels { get; set; }
	}
}
