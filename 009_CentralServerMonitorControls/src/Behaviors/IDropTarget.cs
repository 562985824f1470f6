using System.Windows;

namespace VELMERIX.Controls.Behaviors
{
    /// <summary>
    /// A view model that accepts data dropped on its view.
    /// </summary>
    public interface IDropTarget
    {
        /// <summary>
        /// Returns the effect the drop would have, or null when the data is refused.
        /// </summary>
        DragDropEffects? OnCanDrop(object sender, DragEventArgs e);

        void OnDrop(object sender, DragEventArgs e);
    }
}
