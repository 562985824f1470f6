/*
 * Sets up the Reports foreground with its title, icon, tooltips and layout, and shows it once a
 * connected server reports counters. While the entry is hidden, each ServerConnected event creates
 * a CountersProvider that stays in a list until its CountersReceived event fires. The handler then
 * detaches, removes and disposes that provider. Disposal disposes any providers still pending.
 */
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.Reports;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Foregrounds
{
	//--------------------------------------------------------------------------
	public class ReportsViewModel : ForegroundViewModel
	//--------------------------------------------------------------------------
	{
		//----------------------------------------------------------------------
		private readonly ResourcesService _resourcesService;
		/// <summary>
		/// Makes OnActivated refresh the counters selection only on the first activation, and later
		/// activations return early.
		/// </summary>
		private bool _activated;

		//----------------------------------------------------------------------
		public ReportsViewModel(ForegroundsViewModel owner)
			: base(owner, OverlayType.Reports)
		//----------------------------------------------------------------------
		{
			Title = Resources.ReportsViewModel_ReportsViewModel_Reports;
			Icon = "ReportsIcon";
			ViewModel = new ReportsLayoutViewModel();

			ToolTipTitle = Resources.ReportsViewModel_ReportsViewModel_ReportsToolTip;
			ToolTipDescription = Resources.ReportsViewModel_ReportsViewModel_Reports_ToolTipDescription;

			_resourcesService = Domains.CurrentDomain.ResolveService<ResourcesService>();
			_resourcesService.ServerConnected += OnServerConnected;
		}

		//----------------------------------------------------------------------
		protected override void OnActivated(object parameters)
		//----------------------------------------------------------------------
		{
			if (_activated)
				return;
			_activated = true;
			var viewModel = (ReportsLayoutViewModel)ViewModel;
			viewModel.CountersSelection.Refresh();
		}

		//----------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		//----------------------------------------------------------------------
		{
			base.Dispose(disposing);

			// When disposing is false, only the base cleanup runs, and the event handler and
			// providers are left alone.
			if (!disposing)
				return;

			_resourcesService.ServerConnected -= OnServerConnected;
			_countersProviders.DisposeAll();
			ViewModel.SafeDispose();
		}

		//----------------------------------------------------------------------
		private readonly System.Collections.Generic.List<CountersProvider> _countersProviders = new System.Collections.Generic.List<CountersProvider>();

		//----------------------------------------------------------------------
		private void OnServerConnected(object sender, ServerConnectedEventArgs e)
		//----------------------------------------------------------------------
		{
			// Once the entry is visible, new connections create no provider.
			if (IsVisible)
				return;

			var counterProvider = new CountersProvider(_resourcesService);
			counterProvider.CountersReceived += OnCountersRecevied;

			_countersProviders.Add(counterProvider);
		}

		//----------------------------------------------------------------------
		private void OnCountersRecevied(object sender, CountersReceivedEventArgs e)
		//----------------------------------------------------------------------
		{
			var counterProvider = (CountersProvider)sender;
			counterProvider.CountersReceived -= OnCountersRecevied;
			_countersProviders.Remove(counterProvider);

			// The using block disposes the provider on both exits, including the early return when
			// another provider already made the entry visible.
			using (counterProvider)
			{
				if (IsVisible)
					return;
				// For example, with two servers connected, zero counters from the first leaves the
				// entry hidden, and three from the second make it visible. This method never hides
				// a visible entry.
				IsVisible = e.Counters.Count > 0;
			}
		}
	}
}
