using System;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Connections
{
	/// <summary>
	/// The connections dialog: the list of servers, with the selected one to edit, remove,
	/// connect or disconnect, and over it the page opened from it (adding or editing a server,
	/// finding servers on the network). Setting ViewModel to null goes back to the list.
	/// </summary>
	public class ConnectionsViewModel : DialogViewModel, IDisposable
	{
		private readonly ResourcesService _resourcesService;
		private object _viewModel;
		private Server _selectedServer;

		public ConnectionsViewModel()
		{
			Title = Resources.STR_ConnectionsListViewModel_Title;
			_resourcesService = CurrentDomain.ResolveService<ResourcesService>();
			Servers = _resourcesService.Servers;
			FindServersCommand = new RelayCommand(OnFindServers);
			AddServerCommand = new RelayCommand(parameter => ViewModel = new AddEditServerViewModel(this, null));
			EditServerCommand = new RelayCommand(parameter => ViewModel = new AddEditServerViewModel(this, SelectedServer), parameter => SelectedServer != null);
			RemoveServerCommand = new RelayCommand(OnRemoveServer, parameter => SelectedServer != null);
			ConnectServerCommand = new RelayCommand(parameter => SelectedServer.Connect = true, parameter => SelectedServer != null && !SelectedServer.Connect);
			DisconnectServerCommand = new RelayCommand(parameter => SelectedServer.Connect = false, parameter => SelectedServer != null && SelectedServer.Connect);
		}

		public BindingCollection<Server> Servers { get; }

		public Server SelectedServer
		{
			get { return _selectedServer; }
			set { SetProperty(ref _selectedServer, value); }
		}

		public RelayCommand FindServersCommand { get; }

		public RelayCommand AddServerCommand { get; }

		public RelayCommand EditServerCommand { get; }

		public RelayCommand RemoveServerCommand { get; }

		public RelayCommand ConnectServerCommand { get; }

		public RelayCommand DisconnectServerCommand { get; }

		/// <summary>
		/// The page shown over the list; the page it replaces is disposed.
		/// </summary>
		public object ViewModel
		{
			get { return _viewModel; }
			set
			{
				var oldViewModel = _viewModel;
				if (SetProperty(ref _viewModel, value))
					oldViewModel.SafeDispose();
			}
		}

		public void Dispose()
		{
			ViewModel = null;
		}

		private void OnRemoveServer(object parameter)
		{
			_resourcesService.RemoveServer(SelectedServer);
			SelectedServer = null;
		}

		private void OnFindServers(object parameter)
		{
			var viewModel = new FindServerViewModel(this);
			ViewModel = viewModel;
			viewModel.StartDiscovery();
		}
	}
}
