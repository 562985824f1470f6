/*
 * Wraps one channel of an external-service group as a tree node: its identifier and title pass
 * straight through from the channel, and the title serves as both node text and node name. The
 * node's source selection is built from the owning server collection and this node.
 */
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation
{
	/// <summary>
	/// Tree node for one channel of an external-service group; selectable in both selection modes.
	/// </summary>
	public class ExternalServiceChannelViewModel : DataNodeViewModel
	{
		public ExternalServiceChannelViewModel(ServerCollection owner, ExternalServiceGroupViewModel group, Channel channel)
		{
			Group = group;
			Channel = channel;
			Selection = new SourceSelectionViewModel(owner, this);
		}

		public ExternalServiceGroupViewModel Group { get; private set; }
		public Channel Channel { get; private set; }
		public SourceSelectionViewModel Selection { get; private set; }

		public int Identifier
		{
			get { return Channel.Identifier; }
		}

		public string Title
		{
			get { return Channel.Title; }
		}

		#region DataNodeItem

		public override string GetNodeText()
		{
			return Title;
		}

		public override string GetNodeName()
		{
			return Title;
		}

		#endregion
	}
}
