using System.Windows.Input;
using VELMERIX.Common;

namespace VELMERIX.Controls.ContextMenuButton
{
    /// <summary>
    /// One entry of a context menu: its text, the command it runs and its sub-entries. The menu
    /// passes the entry itself as the command parameter, so the command reads Data from it.
    /// </summary>
    public class ContextAction
    {
        public ContextAction()
        {
            SubItems = new BindingCollection<ContextAction>();
        }

        public string Title { get; set; }

        /// <summary>
        /// The automation name of the entry.
        /// </summary>
        public string Name { get; set; }

        public object Data { get; set; }

        public ICommand ActionCommand { get; set; }

        public bool IsHighlighted { get; set; }

        public BindingCollection<ContextAction> SubItems { get; set; }

        public override string ToString()
        {
            return Title;
        }
    }
}
