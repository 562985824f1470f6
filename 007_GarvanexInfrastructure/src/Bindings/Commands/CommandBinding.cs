/*
 * Ties an ICommand to a clicked target. Subclasses call ExecuteCommand from their click handler
 * and UpdateState to push CanExecute into the target through UpdateTarget. The base subscribes to
 * CanExecuteChanged in its constructor and unsubscribes in OnDisposing, so an override of
 * OnDisposing has to call the base.
 */
using System;
using System.Windows.Forms;

namespace Garvanex.Infrastructure.Bindings.Commands
{
    /// <summary>
    /// Runs a command when its target is clicked and shows the command's CanExecute on the target,
    /// as Enabled and/or Visible. CanExecuteChanged from another thread is passed to the owner's
    /// UI thread.
    /// </summary>
    public abstract class CommandBinding : BindingBase
    {
        private readonly Control _owner;
        private readonly ICommand _command;
        private readonly object _commandParameter;

        protected CommandBinding(Control owner, ICommand command, BindingOptions bindingOption, object commandParameter)
        {
            _owner = owner;
            _command = command;
            _commandParameter = commandParameter;
            BindingOption = bindingOption;
            _command.CanExecuteChanged += Command_CanExecuteChanged;
        }

        protected BindingOptions BindingOption { get; }

        /// <summary>
        /// Each flag applies on its own: with Enabled | Visible and value false, the control is
        /// both disabled and hidden; with None nothing changes.
        /// </summary>
        public static void UpdateControl(Control control, bool value, BindingOptions bindingOption)
        {
            if ((bindingOption & BindingOptions.Enabled) != 0)
            {
                control.Enabled = value;
            }

            if ((bindingOption & BindingOptions.Visible) != 0)
            {
                control.Visible = value;
            }
        }

        protected abstract void UpdateTarget(bool canExecute);

        protected void UpdateState()
        {
            UpdateTarget(_command.CanExecute(_commandParameter));
        }

        protected void ExecuteCommand()
        {
            // CanExecute is checked again at click time, so a target whose state has not been
            // refreshed still cannot run the command.
            if (_command.CanExecute(_commandParameter))
            {
                _command.Execute(_commandParameter);
            }
        }

        protected override void OnDisposing()
        {
            _command.CanExecuteChanged -= Command_CanExecuteChanged;
        }

        private void Command_CanExecuteChanged(object sender, EventArgs e)
        {
            // With no owner, or on the owner's thread, the update runs at once; otherwise
            // BeginInvoke queues UpdateState on the owner's thread and returns without waiting.
            if (_owner != null && _owner.InvokeRequired)
            {
                _owner.BeginInvoke((Action) UpdateState);
                return;
            }

            UpdateState();
        }
    }
}
