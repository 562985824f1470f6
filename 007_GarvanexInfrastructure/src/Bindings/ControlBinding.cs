using System.Windows.Forms;

namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// A Windows Forms data binding, taken off its control when disposed.
    /// </summary>
    public class ControlBinding : BindingBase
    {
        private readonly Binding _binding;

        public ControlBinding(Binding binding)
        {
            _binding = binding;
        }

        protected override void OnDisposing()
        {
            _binding.BindableComponent?.DataBindings.Remove(_binding);
        }
    }
}
