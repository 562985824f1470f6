using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace VELMERIX.Controls.Behaviors
{
    /// <summary>
    /// Relays a command to an action that takes the sender and the parameter. Called as a plain
    /// ICommand, the sender is the parameter when that is an element (CommandParameter bound to the
    /// source itself), otherwise the active window of the application.
    /// </summary>
    public class WindowRelayCommand : IWindowCommand
    {
        private readonly Action<object, object> _execute;
        private readonly Func<object, object, bool> _canExecute;

        public WindowRelayCommand(Action<object, object> execute)
            : this(execute, null)
        {
        }

        public WindowRelayCommand(Action<object, object> execute, Func<object, object, bool> canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Availability is asked again whenever WPF suggests a requery (focus, input, or
        /// CommandManager.InvalidateRequerySuggested).
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object sender, object parameter)
        {
            return _canExecute == null || _canExecute(sender, parameter);
        }

        public void Execute(object sender, object parameter)
        {
            _execute(sender, parameter);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute(GetSender(parameter), parameter);
        }

        void ICommand.Execute(object parameter)
        {
            Execute(GetSender(parameter), parameter);
        }

        private static object GetSender(object parameter)
        {
            if (parameter is DependencyObject)
                return parameter;
            var application = System.Windows.Application.Current;
            if (application == null)
                return null;
            return application.Windows.OfType<Window>().FirstOrDefault(window => window.IsActive) ?? application.MainWindow;
        }
    }
}
