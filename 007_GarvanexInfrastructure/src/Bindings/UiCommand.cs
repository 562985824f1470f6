/*
 * Command view model that wraps an optional ICommand and adds bindable Text and Image properties,
 * each change of which runs a full state update. Execute and CanExecute pass through to the
 * wrapped command. With no wrapped command, CanExecute is true and Execute does nothing. The
 * wrapped command's CanExecuteChanged is raised again with this wrapper as sender.
 */
using System;
using System.Drawing;
using Garvanex.Infrastructure.Bindings.Commands;

namespace Garvanex.Infrastructure.Bindings
{
    public class UiCommand : CommandViewModel, ICommand, IRaiseCanExecuteChanged
    {
        private readonly ICommand _command;

        private string _text;
        private Image _image;

        public UiCommand(ICommand command)
        {
            if (command != null)
            {
                _command = command;
                // Subscribes only to a non-null command; with null, CanExecuteChanged is raised
                // only by subclasses calling OnCanExecuteChanged through Execute paths.
                _command.CanExecuteChanged += _command_CanExecuteChanged;
            }
        }

        public string Text
        {
            get => _text;
            set => SetProperty2(ref _text, value);
        }

        public Image Image
        {
            get => _image;
            set => SetProperty2(ref _image, value);
        }

        public event EventHandler CanExecuteChanged;

        public virtual bool CanExecute(object parameter)
        {
            return _command?.CanExecute(parameter) ?? true;
        }

        public virtual void Execute(object parameter)
        {
            _command?.Execute(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            (_command as IRaiseCanExecuteChanged)?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// False when there is no wrapped command or it does not implement IRaiseCanExecuteChanged.
        /// </summary>
        public virtual bool CanRaiseCanExecuteChanged => (_command as IRaiseCanExecuteChanged)?.CanRaiseCanExecuteChanged ?? false;

        private void _command_CanExecuteChanged(object sender, EventArgs e)
        {
            OnCanExecuteChanged();
        }

        private void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
