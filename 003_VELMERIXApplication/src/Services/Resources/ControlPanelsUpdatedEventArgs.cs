using System;
using System.Collections.Generic;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The server's control panels that were added or changed.
	/// </summary>
	public class ControlPanelsUpdatedEventArgs : EventArgs
	{
		public ControlPanelsUpdatedEventArgs(List<Quanelin.DomainResources.ControlPanel> controlPanels)
		{
			ControlPanels = controlPanels;
		}

		public List<Quanelin.DomainResources.ControlPanel> ControlPanels { get; }
	}
}
