/*
 * Code-behind for a credentials control whose domain field is controlled by a bindable flag. The
 * control exposes that flag and a command, and running the command sets the flag to true. This
 * class never sets the flag back to false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Connections
{
    /// <summary>
    /// Interaction logic for ConnectionCredentialsView.xaml
    /// </summary>
    public partial class ConnectionCredentialsView : UserControl
    {
        public ConnectionCredentialsView()
        {
            InitializeComponent();

            // The command is stored as a local value, so a binding placed on this property from
            // outside replaces this default command.
            EditDomainCommand = new RelayCommand(OnEditDomain);
        }

        /// <summary>
        /// Defaults to false, so the domain is not editable until the command runs or the host sets
        /// the flag.
        /// </summary>
        public static readonly DependencyProperty IsDomainEditableProperty =
            DependencyProperty.Register(nameof(IsDomainEditable), typeof(bool),
                typeof(ConnectionCredentialsView), new FrameworkPropertyMetadata(false));

        public bool IsDomainEditable
        {
            get => (bool) GetValue(IsDomainEditableProperty);
            set => SetValue(IsDomainEditableProperty, value);
        }

        public static readonly DependencyProperty EditDomainCommandProperty =
            DependencyProperty.Register(nameof(EditDomainCommand), typeof(ICommand),
                typeof(ConnectionCredentialsView), new FrameworkPropertyMetadata(null));

        public ICommand EditDomainCommand
        {
            get => (ICommand) GetValue(EditDomainCommandProperty);
            set => SetValue(EditDomainCommandProperty, value);
        }

        private void OnEditDomain()
        {
            // SetCurrentValue changes the value without replacing a local value or binding, so a
            // binding the host placed on IsDomainEditable stays attached.
            SetCurrentValue(IsDomainEditableProperty, true);
        }
    }
}
