/*
 * Channel tree pane: its binding source lists every server in the resources service, then each
 * server's root channel group children, then the children of any node that is a VisualGroup, with
 * null for any other node.
 */
using System;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Common;
using VELMERIX.Shared.Visibility;
using Resources = VELMERIX.Application.Properties.Resources;

namespace VELMERIX.Application.Views.Panes
{
	public class ChannelsPaneViewModel : ResourcesPaneViewModel
	{
		/// <summary>
		/// Fixed identity of this pane; PanesViewModel keys the saved selection and the
		/// collapsed-pane set by this value, so changing it loses the stored state for this pane.
		/// </summary>
		public static readonly Guid PanePurpose = new Guid("{485FCAF4-29D4-41A2-8C61-5E90C2C50778}");

		public ChannelsPaneViewModel(ForegroundsViewModel foregrounds)
			: base(foregrounds, OverlayType.LayoutChangeArea, PanePurpose)
		{
			base.Title = Resources.STR_ChannelsPaneViewModel_Title;
			base.Icon = "ChannelIcon";
			// Only the pane's own flag; the effective IsVisible is also false if the layout change
			// area overlay is turned off.
			IsVisible = true;
			MultiSourceNodeDefinition<object, object> configuration = MultiSourceBindingSource.CreateConfiguration();
			((MultiSourceNodeDefinition<Server, object>)configuration.AddCollection<Server>((object x) => ResourcesService.Servers, false, DataNode.VisibilityType.Server).AddCollection((Server x) => x.RootChannelsVisualGroup.Children, false)).AddCollection((object x) => (x as VisualGroup)?.Children, true);
			((NodeDefinition)configuration).AutoRank(0);
			// Assigned last, so Filter values set before this point are not forwarded, and Items
			// needs this source before a view binds to it.
			BindingSource = new MultiSourceBindingSource((NodeDefinition)configuration);
		}
	}
}
