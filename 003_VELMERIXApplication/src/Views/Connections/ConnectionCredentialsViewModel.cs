/*
 * View model for a credentials dialog that collects a user name, domain and password and ends with
 * a true or false result. Connect sets DialogResult to true and is enabled only while a user name
 * is present, while Disconnect sets it to false. The constructors chain, so every overload creates
 * both commands and sets CanClose to false before the title and user details are applied.
 */
using System.Windows.Input;
using VELMERIX.Controls;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Connections
{
    public class ConnectionCredentialsViewModel : DialogViewModel
    {
        private string _userDomain;
        private string _userName;
        /// <summary>
        /// Starts as an empty string rather than null, unlike the user name and domain.
        /// </summary>
        private string _serverPassword = "";
        /// <summary>
        /// Defaults to true, and this class only stores the flag for binding.
        /// </summary>
        private bool _isDomainAllowed = true;

        public ConnectionCredentialsViewModel()
        {
            ConnectCommand = new RelayCommand(OnConnectCommand, CanConnectCommand);
            DisconnectCommand = new RelayCommand(OnDisconnectCommand);
            CanClose = false;
        }

        public ConnectionCredentialsViewModel(string title)
            : this()
        {
            Title = title;
        }

        public ConnectionCredentialsViewModel(string title, string userName, string userDomain)
            : this(title)
        {
            UserName = userName;
            UserDomain = userDomain;
        }

        public ICommand ConnectCommand { get; private set; }

        public ICommand DisconnectCommand { get; private set; }

        public string UserName
        {
            get => _userName;
            set => SetProperty(ref _userName, value, nameof(UserName));
        }

        public string UserDomain
        {
            get => _userDomain;
            set => SetProperty(ref _userDomain, value, nameof(UserDomain));
        }

        public string ServerPassword
        {
            get => _serverPassword;
            set => SetProperty(ref _serverPassword, value, nameof(ServerPassword));
        }

        public bool IsDomainAllowed
        {
            get => _isDomainAllowed;
            set => SetProperty(ref _isDomainAllowed, value, nameof(IsDomainAllowed));
        }

        private void OnDisconnectCommand(object obj)
        {
            DialogResult = false;
        }

        private bool CanConnectCommand(object obj)
        {
            // A null or empty name disables Connect, but a name made only of spaces, such as " ",
            // still enables it.
            return !string.IsNullOrEmpty(UserName);
        }

        private void OnConnectCommand(object obj)
        {
            DialogResult = true;
        }
    }
}
