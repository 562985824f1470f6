using System;
using System.Collections;

namespace VELMERIX.Controls
{
    /// <summary>
    /// The tree shown by a <see cref="TreeListView"/>; a null parent stands for the root.
    /// </summary>
    public interface ITreeModel
    {
        IEnumerable GetChildren(object parent);

        bool HasChildren(object parent);

        bool IsExpanded(object parent);

        void SetIsExpanded(object parent, bool isExpanded);

        /// <summary>
        /// Raised when the tree changed, so that the view reads it again.
        /// </summary>
        event EventHandler ModelUpdated;
    }
}
