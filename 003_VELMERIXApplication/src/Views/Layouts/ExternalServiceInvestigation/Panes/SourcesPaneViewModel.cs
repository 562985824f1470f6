/*
 * Pane view model that shows the given server collection as a three-level tree: servers, then each
 * server's Groups, then each group's Channels. It reuses the channels pane's purpose, title
 * resource and channel icon.
 */
using VELMERIX.Application.Properties;
using VELMERIX.Application.Views.Panes;
using VELMERIX.Common;
using VELMERIX.Shared.Visibility;
namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Panes
{
	public class SourcesPaneViewModel : PaneViewModel
	{
		public SourcesPaneViewModel(ServerCollection sources)
			:
			base(OverlayType.NamedRecord, ChannelsPaneViewModel.PanePurpose)
		{
			Title = Resources.STR_ChannelsPaneViewModel_Title;
			Icon = "ChannelIcon";
			IsVisible = true;

			// Each AddCollection call adds one tree level and binds to the children of the level
			// above. All levels pass false and VisibilityType.Never, and AutoRank is applied once
			// after the chain.
			var c = MultiSourceBindingSource.CreateConfiguration();
			c.AddCollection<ExternalServiceServerViewModel>(x => sources, false, DataNode.VisibilityType.Never)
				.AddCollection<ExternalServiceGroupViewModel>(x => x.Groups, false, DataNode.VisibilityType.Never)
				.AddCollection<ExternalServiceChannelViewModel>(x => x.Channels, false, DataNode.VisibilityType.Never)
				.AutoRank();
			BindingSource = new MultiSourceBindingSource(c);
		}
	}
}
