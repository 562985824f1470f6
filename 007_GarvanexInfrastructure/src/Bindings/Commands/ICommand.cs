using System;

namespace Garvanex.Infrastructure.Bindings.Commands
{
    /// <summary>
    /// An action that a control can run, and whether it can run now.
    /// </summary>
    public interface ICommand
    {
        event EventHandler CanExecuteChanged;

        bool CanExecute(object parameter);

        void Execute(object parameter);
    }
}
