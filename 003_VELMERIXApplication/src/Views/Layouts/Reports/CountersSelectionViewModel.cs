/*
 * Loads the counters the user can pick from and reports which ones are checked. Refresh drops any
 * earlier provider, empties the list, sets IsLoading and creates a new CountersProvider. The
 * provider's CountersReceived event then replaces the list and clears IsLoading. Dispose, or the
 * next Refresh, detaches and disposes the current provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.TeamFoundation.MVVM;

using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Layouts.Reports
{
    public class CountersSelectionViewModel : ViewModel, IDisposable
    {
        #region Private fields

        /// <summary>
        /// Null until the first Refresh, so GetSelectedCounters needs Refresh to have run once.
        /// </summary>
        private List<Counter> _counters;
        private CountersProvider _provider;
        private bool _isLoading;
        #endregion

        #region Constructor

        public CountersSelectionViewModel()
        {
            RefreshCommand = new RelayCommand(Refresh);
        }
        #endregion

        #region Public properties

        public System.Windows.Input.ICommand RefreshCommand { get; private set; }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                SetProperty(ref _isLoading, value,
                    "IsLoading");
            }
        }

        public List<Counter> Counters
        {
            get { return _counters; }
            private set
            {
                SetProperty(ref _counters, value,
                    "Counters");
            }
        }
        #endregion

        #region Public methods

        public void Refresh()
        {
            ClearProvider();

            Counters = new List<Counter>();
            IsLoading = true;

            _provider = new CountersProvider(CurrentDomain.ResolveService<ResourcesService>());
            _provider.CountersReceived += OnCountersReceived;
        }

        public List<Counter> GetSelectedCounters()
        {
            // Filters on each counter's IsSelected flag; while loading the list is empty, so the
            // result is empty.
            return Counters
                .Where(counter => counter.IsSelected)
                .ToList();
        }

        public void Dispose()
        {
            ClearProvider();
        }
        #endregion

        #region Private methods

        private void ClearProvider()
        {
            if (_provider == null)
                return;

            // Unsubscribing before disposing keeps a replaced provider from overwriting the list
            // that a newer Refresh is loading.
            _provider.CountersReceived -= OnCountersReceived;
            _provider.Dispose();
            _provider = null;
        }

        private void OnCountersReceived(object sender, CountersReceivedEventArgs e)
        {
            Counters = e.Counters;
            IsLoading = false;
        }
        #endregion
    }
}
