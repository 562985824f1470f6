/*
 * A folder resource for the trees, holding a title, a group type, a local flag and a bindable list
 * of children. Through IDataNodeItem it gives its Title as both node text and node name. A Title
 * change raises NodeTextChanged through the OnPropertyChanged override. IsNodeVisual raises
 * IsNodeVisualChanged only when SetProperty returns true.
 */
using System;
using System.Collections;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A folder of the resource trees: a server's channel or layout groups, the local layouts,
	/// the layout sequences. Its children are resources or further groups.
	/// </summary>
	public class VisualGroup : Resource, IDataNodeItem
	{
		/// <summary>
		/// Starts as an empty bindable list. The setter accepts any IList and notifies views bound
		/// to Children.
		/// </summary>
		private IList _children = new BindingCollection<object>();
		private bool _isNodeVisual = true;
		private bool _isNodeExpanded;

		public VisualGroup(string title, VisualGroupType groupType, bool isLocal = false)
			: this(null, 0, title, groupType, isLocal)
		{
		}

		public VisualGroup(Server server, string title, VisualGroupType groupType, bool isLocal = false)
			: this(server, 0, title, groupType, isLocal)
		{
		}

		public VisualGroup(int identifier, string title, VisualGroupType groupType, bool isLocal)
			: this(null, identifier, title, groupType, isLocal)
		{
		}

		/// <summary>
		/// Every other constructor chains here, passing a null server and identifier 0 when none is
		/// given. A null title is stored as an empty string.
		/// </summary>
		public VisualGroup(Server server, int identifier, string title, VisualGroupType groupType, bool isLocal)
			: base(server)
		{
			Type = CentralServer.ResourceType.VisualGroup;
			Identifier = identifier;
			Title = title ?? string.Empty;
			GroupType = groupType;
			IsLocal = isLocal;
		}

		public event EventHandler NodeTextChanged;

		public event EventHandler IsNodeVisualChanged;

		public VisualGroupType GroupType { get; private set; }

		public IList Children
		{
			get => _children;
			set => SetProperty(ref _children, value);
		}

		public bool CanChangeNodeText => true;

		/// <summary>
		/// False unless a subclass sets it.
		/// </summary>
		public bool CanChangeIsNodeVisual { get; protected set; }

		public bool IsNodeVisual
		{
			get => _isNodeVisual;
			set
			{
				if (SetProperty(ref _isNodeVisual, value))
				{
					IsNodeVisualChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public virtual bool IsNodeExpanded
		{
			get => _isNodeExpanded;
			set => SetProperty(ref _isNodeExpanded, value);
		}

		public string GetNodeText()
		{
			return Title;
		}

		public string GetNodeName()
		{
			return Title;
		}

		/// <summary>
		/// Base handlers run first. A Title change is then also announced as NodeTextChanged, so
		/// the tree's node text follows the title.
		/// </summary>
		protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);
			if (e.PropertyName == nameof(Title))
			{
				NodeTextChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
