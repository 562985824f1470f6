/*
 * Drives the find-server dialog. It runs service discovery on a background task and turns each
 * discovered server or gateway into rows and groups. The user picks rows, and those rows are added
 * as server resources. Discovery callbacks are sent to the dispatcher, where Servers,
 * ServersGroups and the tree model are changed. Each row's IsSelectedChanged triggers a recount
 * into SelectedServersCount, and that count gates the add command. StartDiscovery begins a run,
 * Refresh stops it, clears all rows and starts again, and Dispose cancels the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MdnsDiscovery;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Common;
using VELMERIX.Controls;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Connections
{
	public class FindServerViewModel : DialogViewModel, IDisposable
	{
		public FindServerViewModel(ConnectionsViewModel owner)
		{
			_resourcesService = CurrentDomain.ResolveService<ResourcesService>();
			_owner = owner;			
			// Existing resources are captured once, at construction. Servers added later through
			// this dialog do not enter the set.
			foreach (var server in _resourcesService.Servers)
				_existingServers.Add(new Tuple<string, string, int>(server.Title, server.Host, server.Port));

			Title = Resources.STR_FindServerViewModel_Title;

			Servers = new List<FindServerData>();
			ServersGroups = new List<FindServerGroupData>();
			// The tree model shares these exact list instances, so additions become visible to it
			// after OnModelUpdated.
			ServersTreeModel = new FindServerTreeListViewModel(Servers, ServersGroups);
			
			AddServersCommand = new RelayCommand(AddServers, CanAddServers);
			BackCommand = new RelayCommand(Back);
			RefreshCommand = new RelayCommand(Refresh);
		}

		public void Dispose()
		{
			// Set before cancelling, so a Refresh awaiting StopDiscoveryAsync sees it and does not
			// start a new run.
			_isDisposed = true;
			_cancellationTokenSource?.Cancel();
		}

		public void StartDiscovery()
		{
			StartDiscoveryTask();
		}
		
		public RelayCommand AddServersCommand { get; }
		public RelayCommand BackCommand { get; }
		public RelayCommand RefreshCommand { get; }
				
		public FindServerTreeListViewModel ServersTreeModel
		{
			get { return _serversTreeModel; }
			set { SetProperty(ref _serversTreeModel, value); }
		}
		public List<FindServerData> Servers { get; }
		public List<FindServerGroupData> ServersGroups { get; }
		public int SelectedServersCount
		{
			get { return _selectedServersCount; }
			set { SetProperty(ref _selectedServersCount, value); }
		}

		private void Back(object param)
		{
			_owner.ViewModel = null;
		}
		
		private async void Refresh(object param)
		{
			// Prevents overlapping refreshes: the await below yields, and the command can fire
			// again in the meantime.
			if (_isRefreshing)
				return;
			
			_isRefreshing = true;
			try
			{
				await StopDiscoveryAsync();
				if (_isDisposed)
					return;

				// StopDiscoveryAsync has already cleared the lists. This call makes the tree drop
				// the old rows before new results arrive.
				ServersTreeModel.OnModelUpdated();
				StartDiscoveryTask();
			}
			finally
			{
				_isRefreshing = false;
			}
		}

		private void AddServers(object param)
		{
			AddFoundServers(Servers);
			foreach (var group in ServersGroups)
				AddFoundServers(group.Servers);
			// Back clears the owner's ViewModel, closing the dialog once the selected rows are
			// added.
			Back(param);
		}
		
		private bool CanAddServers(object param)
		{
			return SelectedServersCount > 0;
		}

		private void AddFoundServers(IEnumerable<FindServerData> servers)
		{
			foreach (var server in servers)
			{
				if (server.IsSelected)
				{
					var resource = _resourcesService.CreateServer();
					resource.Title = server.Title;
					resource.Host = server.Address;
					resource.Port = server.Port;
					resource.User = server.Username;
					resource.Password = server.Password;
					// The password is remembered only if the user opened credential entry for that
					// row. Username and Password are copied either way.
					resource.RememberPassword = server.PossibleToEnterUserNameAndPassword;
					_resourcesService.AddServer(resource, true);
					resource.Connect = true;
				}
			}
		}

		private async Task OnServiceDiscoveredAsync(ServiceData data, CancellationToken token)
		{
			await CurrentDomain.Dispatcher.InvokeAsync(async () =>
			{
				// Drops callbacks that were queued before the run was cancelled.
				if (token.IsCancellationRequested)
					return;
				
				if (data.Type.Equals(ServicesDiscoverer.VmsServiceType))
				{
					// One row per address. For example, a service with two addresses gives two
					// rows with the same Title and Port.
					foreach (var address in data.Addresses)
					{
						var serverData = new FindServerData
						{
							Title = data.Name,
							Address = address,
							Port = data.Port
						};
						serverData.IsAlreadyExist = _existingServers.Contains(new Tuple<string, string, int>(serverData.Title, serverData.Address, serverData.Port));
						serverData.IsSelectedChanged += OnServerSelected;
						Servers.Add(serverData);
					}
					// Ordinal sort by character code, so uppercase titles come before lowercase
					// ones.
					Servers.Sort((x, y) => string.CompareOrdinal(x.Title, y.Title));
					ServersTreeModel.OnModelUpdated();
				}
				else if (data.Type.Equals(ServicesDiscoverer.GatewayServiceType))
				{
					if (data.Addresses.Length == 0)
						return;
					var gatewayAddress = data.Addresses.First();
						
					// The title appends the first address; for example, name "Site" at host1 gives
					// "Site (host1)".
					var serverGroup = new FindServerGroupData
					{
						Title = data.Name + " (" + gatewayAddress + ")",
						IsExpanded = true
					};
					// The group appears, expanded and empty, before its servers are queried.
					ServersGroups.Add(serverGroup);
					ServersGroups.Sort((x, y) => string.CompareOrdinal(x.Title, y.Title));
					ServersTreeModel.OnModelUpdated();

					try
					{
						var discoveredServices = await ServicesDiscoverer.GetGatewayServices(gatewayAddress, data.Port, token);
						if (token.IsCancellationRequested)
							return;
						// A refresh may clear ServersGroups while the gateway query awaits. A
						// group that is no longer listed is left unfilled.
						if (!ServersGroups.Contains(serverGroup))
							return;

						foreach (var gatewayService in discoveredServices.Services)
						{
							if (gatewayService.Type != ServicesDiscoverer.VmsServiceType)
								continue;
						
							var serverData = new FindServerData
							{
								Title = gatewayService.ServiceName,
								Address = string.IsNullOrEmpty(gatewayService.Host) ? gatewayAddress : gatewayService.Host,
								Port = gatewayService.Port
							};
							serverData.IsAlreadyExist = _existingServers.Contains(new Tuple<string, string, int>(serverData.Title, serverData.Address, serverData.Port));
							serverData.IsSelectedChanged += OnServerSelected;
							serverGroup.Servers.Add(serverData);		
						}
					}
					catch (OperationCanceledException)
					{
						return;
					}
					catch (Exception)
					{ }
					
					serverGroup.Servers.Sort((x, y) => string.CompareOrdinal(x.Title, y.Title));
					ServersTreeModel.OnModelUpdated();
				}
			});
		}

		private void OnServerSelected(object sender, EventArgs e)
		{
			// Recounts both levels from scratch, so the count stays right after rows are added or
			// cleared.
			int selectedCount = Servers.Count(x => x.IsSelected);
			foreach (var server in ServersGroups)
				selectedCount += server.Servers.Count(x => x.IsSelected);
			SelectedServersCount = selectedCount;
		}

		private void StartDiscoveryTask()
		{
			var cts = new CancellationTokenSource();
			_cancellationTokenSource = cts;
			// The callback captures this run's cts, not the field, so a late callback from an
			// older run checks its own cancelled token.
			_discoveryTask = Task.Run(() => ServicesDiscoverer.DiscoverGatewaysAndServersAsync(data => OnServiceDiscoveredAsync(data, cts.Token), cts.Token));

			_discoveryTask.ContinueWith(
				t =>
				{
					// Reading t.Exception marks a faulted run's exception as observed.
					var ex = t.Exception;
				},
				CancellationToken.None,
				TaskContinuationOptions.OnlyOnFaulted,
				TaskScheduler.Default);
		}

		private async Task StopDiscoveryAsync()
		{
			if (_cancellationTokenSource == null)
				return;
			
			// Cancels first so the task can finish. Its cancellation or any fault is swallowed so
			// that the cleanup below always runs.
			_cancellationTokenSource.Cancel();
			try
			{
				if (_discoveryTask != null)
					await _discoveryTask;
			}
			catch (OperationCanceledException)
			{ }
			catch
			{ }
			finally
			{
				_discoveryTask = null;
			}

			// Handlers are detached before clearing, so discarded rows no longer change
			// SelectedServersCount.
			foreach (var data in Servers)
				data.IsSelectedChanged -= OnServerSelected;
			Servers.Clear();
			foreach (var groupData in ServersGroups)
			{
				foreach (var data in groupData.Servers)
					data.IsSelectedChanged -= OnServerSelected;
			}
			ServersGroups.Clear();
			SelectedServersCount = 0;

			_cancellationTokenSource.Dispose();
			_cancellationTokenSource = null;
		}
		
		private readonly ResourcesService _resourcesService;
		private readonly ConnectionsViewModel _owner;
		/// <summary>
		/// Tuple equality compares by value, so title, host and port must all match exactly; string
		/// comparison is case-sensitive.
		/// </summary>
		private readonly HashSet<Tuple<string, string, int>> _existingServers = new HashSet<Tuple<string, string, int>>();

		private bool _isRefreshing;
		private bool _isDisposed;
		private Task _discoveryTask;
		private CancellationTokenSource _cancellationTokenSource;
		private FindServerTreeListViewModel _serversTreeModel;
		private int _selectedServersCount;
	}
}
