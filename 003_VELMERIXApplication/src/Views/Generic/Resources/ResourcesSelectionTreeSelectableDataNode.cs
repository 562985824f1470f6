using System.ComponentModel;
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

		/// <summary>
		/// The node's check box, as the tree determines it; the user's click is applied by the tree.
		/// </summary>
		public bool? IsChecked
		{
			get { return Owner.DetermineCheckBoxState(this, out _); }
			set { Owner.ApplyCheckBoxState(this, value); }
		}

		/// <summary>
		/// A change of the node's selection changes its check box and those of the nodes above it.
		/// </summary>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);
			if (e.PropertyName != nameof(IsSelected))
			{
				return;
			}
			for (var node = this; node != null; node = node.Parent as ResourcesSelectionTreeSelectableDataNode)
			{
				node.RaisePropertyChanged(nameof(IsChecked));
			}
		}
	}
}
