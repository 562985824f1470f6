/*
 * Drives a Control: its clicks run the command, and CanExecute sets its Enabled and/or Visible
 * through the shared UpdateControl helper.
 */
using System;
using System.Windows.Forms;

namespace Garvanex.Infrastructure.Bindings.Commands
{
    /// <summary>
    /// Binds a command to a control's Click, Enabled and Visible.
    /// </summary>
    public class ControlCommandBinding : CommandBinding
    {
        private readonly Control _control;

        public ControlCommandBinding(Control owner, Control control, ICommand command, BindingOptions bindingOption,
            object commandParameter)
            : base(owner, command, bindingOption, commandParameter)
        {
            _control = control;
            _control.Click += Control_Click;
            // The control takes the command's current state at once, not only after the next
            // CanExecuteChanged.
            UpdateState();
        }

        protected override void UpdateTarget(bool canExecute)
        {
            UpdateControl(_control, canExecute, BindingOption);
        }

        protected override void OnDisposing()
        {
            // Click is detached before the base drops the CanExecuteChanged subscription.
            _control.Click -= Control_Click;
            base.OnDisposing();
        }

        private void Control_Click(object sender, EventArgs e)
        {
            ExecuteCommand();
        }
    }
}
