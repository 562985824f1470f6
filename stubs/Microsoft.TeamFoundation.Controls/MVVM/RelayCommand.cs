// Stand-in for Microsoft.TeamFoundation.MVVM.RelayCommand of the Team Explorer MVVM library
// (Microsoft.TeamFoundation.Controls.dll), which no package registry serves. A working WPF command:
// runs the given action, asks the given predicate, and is re-queried through CommandManager.
using System;
using System.Windows.Input;

namespace Microsoft.TeamFoundation.MVVM
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action execute)
            : this(parameter => execute())
        {
        }

        public RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
