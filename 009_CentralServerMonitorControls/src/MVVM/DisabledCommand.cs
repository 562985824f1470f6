using System;
using System.Windows.Input;

namespace VELMERIX.Controls.MVVM
{
    /// <summary>
    /// A command that can never run, for places that must bind a command but offer no action.
    /// </summary>
    public sealed class DisabledCommand : ICommand
    {
        public static readonly DisabledCommand Instance = new DisabledCommand();

        private DisabledCommand()
        {
        }

        // CanExecute never changes, so handlers are not kept.
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return false;
        }

        public void Execute(object parameter)
        {
        }
    }
}
