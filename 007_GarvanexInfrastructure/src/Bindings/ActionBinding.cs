using System.ComponentModel;

namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// Runs a handler on the view model's PropertyChanged until disposed.
    /// </summary>
    public class ActionBinding : BindingBase
    {
        private readonly INotifyPropertyChanged _viewModel;
        private readonly PropertyChangedEventHandler _handler;

        /// <param name="target">The control the handler updates; the handler holds it already.</param>
        public ActionBinding(INotifyPropertyChanged viewModel, object target, PropertyChangedEventHandler handler)
        {
            _viewModel = viewModel;
            _handler = handler;
            _viewModel.PropertyChanged += _handler;
        }

        protected override void OnDisposing()
        {
            _viewModel.PropertyChanged -= _handler;
        }
    }
}
