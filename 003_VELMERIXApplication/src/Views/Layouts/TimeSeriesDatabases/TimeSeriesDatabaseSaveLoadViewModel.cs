/*
 * Manages saved time-series database queries for the save/load panel. The list comes from the
 * shared ResourcesService, and the selection starts at a built-in placeholder for an unsaved
 * query. The view model never builds query contents itself. Saving raises SaveRequested so an
 * owner can supply the current DataContract. Loading, resetting, or removing the selected query
 * raises LoadRequested with the contract to apply. Each command passes its sender, the invoking UI
 * element, to dialogs and message boxes, and to LoadRequested as UIEventSource.
 */
using System;
using System.Windows;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Common;
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
    /// <summary>
    /// Both events use this class. For SaveRequested a handler fills DataContract; for
    /// LoadRequested the view model fills it with the contract to apply.
    /// </summary>
    public class TimeSeriesDatabaseSaveLoadQueryRequestedEventArgs : EventArgs
    {
        public object UIEventSource { get; set; }
        public TimeSeriesDatabaseQueryDataContract DataContract { get; set; }
    }

    public class TimeSeriesDatabaseSaveLoadViewModel : ViewModel
    {
        public event EventHandler<TimeSeriesDatabaseSaveLoadQueryRequestedEventArgs> SaveRequested;
        public event EventHandler<TimeSeriesDatabaseSaveLoadQueryRequestedEventArgs> LoadRequested;

        /// <summary>
        /// Static, so every instance shares this one placeholder. Its DataContract is
        /// default-constructed, and that empty contract is what loading it passes to LoadRequested.
        /// </summary>
        private static readonly TimeSeriesDatabaseQuery NewQuery = new TimeSeriesDatabaseQuery(null)
        {
            Title = Resources.STR_TimeSeriesDatabase_NewQuery,
            DataContract = new TimeSeriesDatabaseQueryDataContract(),
        };

        private readonly ResourcesService _resourcesService;

        public TimeSeriesDatabaseSaveLoadViewModel()
        {
            _resourcesService = CurrentDomain.ResolveService<ResourcesService>();
            Queries = _resourcesService.TimeSeriesDatabaseQueries;
            SaveCommand = new WindowRelayCommand(OnSave);
            LoadCommand = new WindowRelayCommand(OnLoad);
            RemoveCommand = new WindowRelayCommand(OnRemove);
            ResetCommand = new WindowRelayCommand(OnReset);
        }

        public BindingCollection<TimeSeriesDatabaseQuery> Queries { get; }

        /// <summary>
        /// Starts on the shared placeholder rather than on a saved query.
        /// </summary>
        private TimeSeriesDatabaseQuery _selectedQuery = NewQuery;

        public TimeSeriesDatabaseQuery SelectedQuery
        {
            get => _selectedQuery;
            set => SetProperty(ref _selectedQuery, value);
        }

        public WindowRelayCommand SaveCommand { get; }
        public WindowRelayCommand LoadCommand { get; }
        public WindowRelayCommand RemoveCommand { get; }
        public WindowRelayCommand ResetCommand { get; }

        #region Event handlers

        protected virtual void OnSaveRequested(TimeSeriesDatabaseSaveLoadQueryRequestedEventArgs e)
        {
            SaveRequested?.Invoke(this, e);
        }

        protected virtual void OnLoadRequested(TimeSeriesDatabaseSaveLoadQueryRequestedEventArgs e)
        {
            LoadRequested?.Invoke(this, e);
        }

        #endregion
        #region Commands

        private void OnSave(object sender, object arg)
        {
            // The dialog lets the user enter a new title or pick an existing query to overwrite. A
            // false result means the dialog was not accepted, and nothing is saved.
            var dialogViewModel = new TimeSeriesDatabaseSaveQueryDialogViewModel(Queries, SelectedQuery);
            if (!dialogViewModel.ShowDialog(sender))
            {
                return;
            }

            var query = new TimeSeriesDatabaseQuery(null);
            var e = new TimeSeriesDatabaseSaveLoadQueryRequestedEventArgs();
            // A SaveRequested handler must set DataContract. If none does,
            // InvalidOperationException is thrown before anything is saved.
            OnSaveRequested(e);
            query.DataContract = e.DataContract ?? throw new InvalidOperationException();
            // When an existing query was chosen, the new object takes its Identifier. Choosing the
            // new-query item leaves the identifier uncopied.
            if (dialogViewModel.Query != null)
            {
                query.Identifier = dialogViewModel.Query.Identifier;
            }
            query.Title = dialogViewModel.QueryTitle;
            // The saved query becomes the selection before it is handed to the service.
            SelectedQuery = query;
            _resourcesService.SaveTimeSeriesDatabaseQuery(query);
        }

        /// <summary>
        /// Load, remove and reset all use this method; it raises LoadRequested with the selected
        /// query's stored contract and the invoking UI element.
        /// </summary>
        private void LoadSelectedQuery(object uiEventSource)
        {
            var e = new TimeSeriesDatabaseSaveLoadQueryRequestedEventArgs
            {
                UIEventSource = uiEventSource,
                DataContract = SelectedQuery.DataContract,
            };
            OnLoadRequested(e);
        }

        private void OnLoad(object sender, object arg)
        {
            // A null argument selects the placeholder, which loads its empty default contract. A
            // non-query argument makes the cast throw.
            SelectedQuery = (TimeSeriesDatabaseQuery)arg ?? NewQuery;
            LoadSelectedQuery(sender);
        }

        private void OnRemove(object sender, object arg)
        {
            var query = (TimeSeriesDatabaseQuery)arg;
            // Only an explicit Yes removes the query; any other answer leaves everything
            // unchanged.
            if (VELMERIX.Controls.MessageBox.Show(sender,
                    string.Format(Resources.STR_TimeSeriesDatabase_RemoveQueryConfirmation, query.Title),
                    Resources.STR_TimeSeriesDatabase_RemoveQueryConfirmationTitle,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }
            _resourcesService.RemoveTimeSeriesDatabaseQuery(query);
            // If the removed query was selected, the selection falls back to the placeholder and
            // its empty contract is loaded. Removing another query keeps the current selection and
            // loads nothing.
            if (SelectedQuery == query)
            {
                SelectedQuery = NewQuery;
                LoadSelectedQuery(sender);
            }
        }

        private void OnReset(object sender, object args)
        {
            // Raises LoadRequested again with the selected query's stored contract, without
            // changing the selection.
            LoadSelectedQuery(sender);
        }

        #endregion
    }
}
