using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Controls;
using VELMERIX.Shared.Helpers;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Connections
{
	/// <summary>
	/// The page of the connections dialog that adds a server or edits one: its title, host, port,
	/// user, password and whether the password is remembered. Save writes them to the server (a
	/// new one joins the user's servers and connects); Save and Back go back to the list.
	/// </summary>
	public class AddEditServerViewModel : DialogViewModel
	{
		private readonly ConnectionsViewModel _owner;
		private readonly ResourcesService _resourcesService;
		private readonly Server _server;
		private string _serverTitle;
		private string _host;
		private int _port;
		private string _user;
		private string _password;
		private bool _rememberPassword;

		/// <summary>
		/// With no server the page adds a new one.
		/// </summary>
		public AddEditServerViewModel(ConnectionsViewModel owner, Server server)
		{
			_owner = owner;
			_resourcesService = CurrentDomain.ResolveService<ResourcesService>();
			IsNew = server == null;
			_server = server ?? _resourcesService.CreateServer();

			Title = IsNew ? Resources.STR_AddEditServerViewModel_Title_Default : string.Format(Resources.STR_AddEditServerViewModel_Title_Format, _server.Title);
			_serverTitle = _server.Title;
			_host = _server.Host;
			_port = IsNew ? ProductInformation.DefaultServerPort : _server.Port;
			_user = _server.User;
			_password = _server.Password;
			_rememberPassword = _server.RememberPassword;

			SaveCommand = new RelayCommand(OnSave, parameter => !string.IsNullOrWhiteSpace(Host) && Port > 0 && Port <= ushort.MaxValue);
			BackCommand = new RelayCommand(parameter => _owner.ViewModel = null);
		}

		public bool IsNew { get; }

		public RelayCommand SaveCommand { get; }

		public RelayCommand BackCommand { get; }

		public string ServerTitle
		{
			get { return _serverTitle; }
			set { SetProperty(ref _serverTitle, value); }
		}

		public string Host
		{
			get { return _host; }
			set { SetProperty(ref _host, value); }
		}

		public int Port
		{
			get { return _port; }
			set { SetProperty(ref _port, value); }
		}

		public string User
		{
			get { return _user; }
			set { SetProperty(ref _user, value); }
		}

		public string Password
		{
			get { return _password; }
			set { SetProperty(ref _password, value); }
		}

		public bool RememberPassword
		{
			get { return _rememberPassword; }
			set { SetProperty(ref _rememberPassword, value); }
		}

		/// <summary>
		/// A server left without a title is named after its host; a connected one whose
		/// connection settings changed connects again with them.
		/// </summary>
		private void OnSave(object parameter)
		{
			bool reconnect = !IsNew && _server.Connect && (_server.Host != Host.Trim() || _server.Port != Port || _server.User != User || _server.Password != Password);
			_server.Title = string.IsNullOrWhiteSpace(ServerTitle) ? string.Format(Resources.STR_AddEditServerViewModel_ServerTitle_Format, Host.Trim()) : ServerTitle;
			_server.Host = Host.Trim();
			_server.Port = Port;
			_server.User = User;
			_server.Password = Password;
			_server.RememberPassword = RememberPassword;
			if (IsNew)
			{
				_resourcesService.AddServer(_server, true);
				_server.Connect = true;
			}
			else if (reconnect)
			{
				_server.Connect = false;
				_server.Connect = true;
			}
			_owner.SelectedServer = _server;
			_owner.ViewModel = null;
		}
	}
}
