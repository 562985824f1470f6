using System.Windows;
using System.Windows.Input;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Controls
{
    /// <summary>
    /// The model of a dialog hosted by <see cref="Dialog"/>. Setting DialogResult closes the
    /// dialog with that result; the user can close it only while CanClose is true.
    /// </summary>
    public class DialogViewModel : ViewModel
    {
        private bool? _dialogResult;
        private bool _canClose = true;
        private bool _canAccept = true;
        private string _description;
        private Size _dialogSize = Size.Empty;
        private bool _isResizable;
        private bool _showTitleBar = true;

        public DialogViewModel()
        {
            AcceptCommand = new WindowRelayCommand((sender, parameter) => OnAccept(), (sender, parameter) => CanAccept);
            CancelCommand = new WindowRelayCommand((sender, parameter) => DialogResult = false, (sender, parameter) => CanClose);
        }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        public bool CanClose
        {
            get { return _canClose; }
            set { SetProperty(ref _canClose, value); }
        }

        public bool CanAccept
        {
            get { return _canAccept; }
            set { SetProperty(ref _canAccept, value); }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (SetProperty(ref _description, value))
                    OnDescriptionChanged(value);
            }
        }

        /// <summary>
        /// The size of the dialog window; empty lets the window size itself to its content.
        /// </summary>
        public Size DialogSize
        {
            get { return _dialogSize; }
            set { SetProperty(ref _dialogSize, value); }
        }

        public bool IsResizable
        {
            get { return _isResizable; }
            set { SetProperty(ref _isResizable, value); }
        }

        /// <summary>
        /// Whether the dialog window has its title bar; without it the view fills the window.
        /// </summary>
        public bool ShowTitleBar
        {
            get { return _showTitleBar; }
            set { SetProperty(ref _showTitleBar, value); }
        }

        public ICommand AcceptCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Shows the model in a modal dialog over the window of owner, with the view of
        /// CreateDefaultView; true when it closed with a true DialogResult.
        /// </summary>
        public bool ShowDialog(object owner)
        {
            return new Dialog(owner, CreateDefaultView(), this).ShowDialog();
        }

        /// <summary>
        /// Creates the dialog over the window of owner, with the view of CreateDefaultView,
        /// without showing it.
        /// </summary>
        public Dialog CreateDialog(object owner)
        {
            return new Dialog(owner, CreateDefaultView(), this);
        }

        /// <summary>
        /// Releases what the model holds; called once the dialog has closed.
        /// </summary>
        public virtual void Terminate()
        {
        }

        protected virtual FrameworkElement CreateDefaultView()
        {
            return null;
        }

        protected virtual void OnAccept()
        {
            DialogResult = true;
        }

        protected virtual void OnClose()
        {
        }

        protected virtual void OnDescriptionChanged(string description)
        {
        }

        internal void Closed()
        {
            OnClose();
            Terminate();
        }
    }
}
