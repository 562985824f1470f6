using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Generic.SelectableDataNodes;
using VELMERIX.Common;
using VELMERIX.Theme;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Views.Generic.Resources
{
	/// <summary>
	/// Fixes the owner type of the base node to the selection tree.
	/// </summary>
	internal class ResourcesSelectionTreeSelectableDataNode : SelectableDataNodeBase<ResourcesSelectionTreeViewModel>
	{
		public ResourcesSelectionTreeSelectableDataNode(ResourcesSelectionTreeViewModel owner, SelectableDataNodeAppearanceFlags flags = SelectableDataNodeAppearanceFlags.None)
			: base(owner, flags)
		{

		}
	}
}
