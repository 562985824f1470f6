/*
 * Drives an ICommandBindable the way ControlCommandBinding drives a Control; owner serves only to
 * bring CanExecuteChanged onto its UI thread.
 */
using System;
using System.Windows.Forms;

namespace Garvanex.Infrastructure.Bindings.Commands
{
    /// <summary>
    /// Binds a command to an ICommandBindable's Click, Enabled and Visible.
    /// </summary>
    public class UniversalCommandBinding : CommandBinding
    {
        private readonly ICommandBindable _bindable;

        public UniversalCommandBinding(Control owner, ICommandBindable bindable, ICommand command,
            BindingOptions bindingOption, object commandParameter)
            : base(owner, command, bindingOption, commandParameter)
        {
            _bindable = bindable;
            _bindable.Click += Bindable_Click;
            // The bindable takes the command's current CanExecute right away.
            UpdateState();
        }

        /// <summary>
        /// Repeats UpdateControl's flag checks because UpdateControl accepts only a Control; with
        /// BindingOptions.None the bindable is left as it is.
        /// </summary>
        protected override void UpdateTarget(bool canExecute)
        {
            if ((BindingOption & BindingOptions.Enabled) != 0)
            {
                _bindable.Enabled = canExecute;
            }

            if ((BindingOption & BindingOptions.Visible) != 0)
            {
                _bindable.Visible = canExecute;
            }
        }

        protected override void OnDisposing()
        {
            _bindable.Click -= Bindable_Click;
            base.OnDisposing();
        }

        private void Bindable_Click(object sender, EventArgs e)
        {
            ExecuteCommand();
        }
    }
}
