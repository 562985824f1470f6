using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Generic.SelectableDataNodes;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Generic.Resources
{
    /// <summary>
    /// Resource data node.
    /// </summary>
    class ResourceSelectableDataNode : SelectableDataNodeBase<MultipleResourceSelectionViewModel>
    {
        /// <summary>
        /// Flags default to None. Groups pass HideChildless instead.
        /// </summary>
        public ResourceSelectableDataNode(MultipleResourceSelectionViewModel owner, IResource resource, SelectableDataNodeAppearanceFlags flags = SelectableDataNodeAppearanceFlags.None)
            : base(owner, flags)
        {   //Set content
            // Content must be assigned before Title, because Resource reads Content.
            Content = resource;
            Title = Resource.Title;
        }


        /// <summary>
        /// The resource this node holds.
        /// </summary>
        public IResource Resource => (IResource)Content;
    }

    /// <summary>
    /// Server data node.
    /// </summary>
    class ServerSelectableDataNode : SelectableDataNodeBase<MultipleResourceSelectionViewModel>
    {
        public ServerSelectableDataNode(MultipleResourceSelectionViewModel owner, Server server)
            : base(owner, SelectableDataNodeAppearanceFlags.None)
        {   //Set content
            Content = server;
            // As with resources, Content is set first, because Server casts Content.
            Title = Server.Title;

            // Server nodes start expanded, so their top-level groups and sources show at once.
            IsNodeExpanded = true;
        }


        /// <summary>
        /// The server this node holds.
        /// </summary>
        public Server Server => (Server)Content;
    }

    /// <summary>
    /// Visual group data node that uses Title property of its resource.
    /// </summary>
    class VisualGroupSelectableDataNode : ResourceSelectableDataNode
    {
        /// <summary>
        /// HideChildless is passed so the group node gets the appearance flag for childless nodes.
        /// </summary>
        public VisualGroupSelectableDataNode(MultipleResourceSelectionViewModel owner, VisualGroup group)
            : base(owner, group, SelectableDataNodeAppearanceFlags.HideChildless)
        {
        }
    }
}
