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
	/// The connections dialog: the list of servers, and over it the page opened from it (finding
	/// servers on the network). Setting ViewModel to null goes back to the list.
	/// </summary>
	public class ConnectionsViewModel : DialogViewModel, IDisposable
	{
		private object _viewModel;

		public ConnectionsViewModel()
		{
			Title = Resources.STR_ConnectionsListViewModel_Title;
			Servers = CurrentDomain.ResolveService<ResourcesService>().Servers;
			FindServersCommand = new RelayCommand(OnFindServers);
		}

		public BindingCollection<Server> Servers { get; }

		public RelayCommand FindServersCommand { get; }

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

		private void OnFindServers(object parameter)
		{
			var viewModel = new FindServerViewModel(this);
			ViewModel = viewModel;
			viewModel.StartDiscovery();
		}
	}
}
