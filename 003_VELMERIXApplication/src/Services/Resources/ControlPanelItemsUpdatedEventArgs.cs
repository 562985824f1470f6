/*
 * Lists of control panel items added and removed. Both start empty and are get-only, so callers
 * fill them instead of replacing them.
 */
using System.Collections.Generic;
using ControlPanel.Common.Items;

namespace VELMERIX.Application.Services.Resources
{
	public class ControlPanelItemsUpdatedEventArgs
	{
		public List<ControlPanelItemBase> Added { get; } = new List<ControlPanelItemBase>();
		public List<ControlPanelItemBase> Removed { get; } = new List<ControlPanelItemBase>();
	}
}
