using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using VELMERIX.Controls.Windows;

namespace VELMERIX.Controls
{
    /// <summary>
    /// The window that hosts a dialog view with its <see cref="DialogViewModel"/>. It closes when
    /// the model sets DialogResult, and Escape or the close button close it only while the model
    /// allows.
    /// </summary>
    public class Dialog : WindowEx
    {
        private readonly DialogViewModel _viewModel;
        private bool _isModal;
        private bool _closingByViewModel;

        /// <summary>
        /// owner is the window, or any element inside the window, that owns the dialog; null
        /// leaves the dialog without an owner.
        /// </summary>
        public Dialog(object owner, FrameworkElement view, DialogViewModel viewModel)
        {
            if (viewModel == null)
                throw new ArgumentNullException(nameof(viewModel));
            _viewModel = viewModel;
            // A model shown again must be able to close the new dialog with the same result.
            viewModel.DialogResult = null;

            var ownerWindow = GetWindow(owner);
            if (ownerWindow != null)
            {
                Owner = ownerWindow;
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            ShowInTaskbar = ownerWindow == null;

            DataContext = viewModel;
            Content = view;
            SetBinding(TitleProperty, nameof(DialogViewModel.Title));

            if (viewModel.DialogSize.IsEmpty)
            {
                SizeToContent = SizeToContent.WidthAndHeight;
            }
            else
            {
                Width = viewModel.DialogSize.Width;
                Height = viewModel.DialogSize.Height;
            }
            ResizeMode = viewModel.IsResizable ? ResizeMode.CanResize : ResizeMode.NoResize;
            // Without a title bar the window can be transparent, so its Opacity takes effect (the
            // lock dialog fades out through it).
            if (!viewModel.ShowTitleBar)
            {
                WindowStyle = WindowStyle.None;
                AllowsTransparency = true;
            }

            InputBindings.Add(new KeyBinding(viewModel.CancelCommand, Key.Escape, ModifierKeys.None) { CommandParameter = this });
            viewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        public DialogViewModel ViewModel
        {
            get { return _viewModel; }
        }

        /// <summary>
        /// Shows the dialog modally; true when the model closed it with a true DialogResult.
        /// </summary>
        public new bool ShowDialog()
        {
            _isModal = true;
            return base.ShowDialog() == true;
        }

        /// <summary>
        /// The window of owner: owner itself, the window that holds it, or null.
        /// </summary>
        internal static Window GetWindow(object owner)
        {
            var window = owner as Window;
            if (window == null && owner is DependencyObject element)
                window = Window.GetWindow(element);
            // A window can own another only once it has been shown.
            if (window == null || new WindowInteropHelper(window).Handle == IntPtr.Zero)
                return null;
            return window;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (!_closingByViewModel && !_viewModel.CanClose)
                e.Cancel = true;
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            _viewModel.PropertyChanged -= OnViewModelPropertyChanged;
            base.OnClosed(e);
            _viewModel.Closed();
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(DialogViewModel.DialogResult) || _viewModel.DialogResult == null)
                return;

            _closingByViewModel = true;
            if (_isModal)
                DialogResult = _viewModel.DialogResult;
            else
                Close();
        }
    }
}
