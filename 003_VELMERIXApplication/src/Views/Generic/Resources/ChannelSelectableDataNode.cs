/*
 * Adapts a Channel for the multiple-resource selection tree; it adds no behavior of its own.
 */
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Generic.Resources
{
    /// <summary>
    /// Wraps a <see cref="Channel"/> in a <see cref="ResourceSelectableDataNode"/>.
    /// </summary>
    class ChannelSelectableDataNode : ResourceSelectableDataNode
    {
        #region Instance Construction and Destruction

        /// <summary>
        /// Passes the owner and channel straight to the base node with no appearance flags set.
        /// </summary>
        public ChannelSelectableDataNode(MultipleResourceSelectionViewModel owner, Channel channel) : base(owner, channel, Views.Generic.SelectableDataNodes.SelectableDataNodeAppearanceFlags.None)
        {
        }
        #endregion
    }
}
