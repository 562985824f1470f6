/*
 * Lets the user query time series database providers and browse the records they return. The
 * constructor lists providers of one type from ResourcesService, selects the first one and follows
 * later list changes. Selecting a provider parses its configuration into ClientConfig and rebuilds
 * the master ("Record") and details ("RecordDetail") query editors. Search combines both query
 * trees, the time interval and the sort order into a QueryRequest and sends it through a request
 * handler, whose responses go to ResultsViewModel. The query state is turned into data contracts
 * for save and load, written to the window service on Dispose and read back at the end of the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using VELMERIX.Application.Components;
using VELMERIX.Application.Components.TimeSeriesDatabases;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Application.Services.Resources.Messages;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Layouts.TimeSeriesDatabases.DataContracts;
using VELMERIX.Application.Views.Layouts.TimeSeriesDatabases.Serialization;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Helpers;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.TeamFoundation.MVVM;
using VMSTimeSeriesDatabases.Serialization;
using Serializer = VMSTimeSeriesDatabases.Serialization.Serializer;
using MessageBox = VELMERIX.Controls.MessageBox;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
    /// <summary>
    /// Dispose saves the query state and detaches from the resources service, the selected
    /// provider, the request handler and the messenger, so none of this happens unless the owner
    /// disposes the instance.
    /// </summary>
    public class TimeSeriesDatabaseViewModel : ViewModel, IDisposable
    {
        /// <summary>
        /// Supported version of the client configuration.
        /// </summary>
        private const int SupportedVersion = 1;

        /// <summary>
        /// Only data providers of this type are listed. The same value filters both the initial
        /// load and providers added later through DataProvidersChanged.
        /// </summary>
        private static readonly Guid TimeSeriesDatabaseDataProviderType = new Guid("00951cdb-368b-470b-b2c8-420ab9979199");

        /// <summary>
        /// Together with DefaultTimeUnitCount, the interval starts as the last 10 units;
        /// ResetTimeIntervalSelection applies both at construction and again in ResetQuery.
        /// </summary>
        private const TimeIntervalSelectionMode DefaultTimeIntervalSelectionMode = TimeIntervalSelectionMode.LastX;

        private const int DefaultTimeUnitCount = 10;

        /// <summary>
        /// Default order, applied at construction and by ResetQuery, and used as the fallback when
        /// a loaded order value cannot be cast.
        /// </summary>
        private const TimeSeriesDatabaseRequestOrder DefaultRequestOrder = TimeSeriesDatabaseRequestOrder.Descending;

        /// <summary>
        /// Backing field for SelectedDataProvider; the setter moves the ConfigurationChanged
        /// subscription to whichever provider this holds.
        /// </summary>
        private DataProvider _selectedDataProvider;

        private TimeSeriesDatabaseRequestOrder _requestOrder = DefaultRequestOrder;

        /// <summary>
        /// One of the RequestModes entries; its Tag holds a TimeSeriesDatabaseRequestMode, and it
        /// is null whenever the details table is missing.
        /// </summary>
        private ViewModel _requestMode;

        private DataChannelsSelectionViewModel _dataChannelsSelection;

        /// <summary>
        /// Starts true, but UpdateDatabaseQuerySchema sets it false first and only sets it true
        /// again when the configuration has a "RecordDetail" table.
        /// </summary>
        private bool _isRequestModeAvailable = true;

        /// <summary>
        /// This and the next two fields are captured in OnSearch, so a record dialog uses the
        /// settings of the search that produced the record, not the provider selected now.
        /// </summary>
        private TimeSeriesDatabaseTextHighlights _textHighlights;

        private ClientConfig _requestClientConfig;

        private bool _requestIsRequestModeAvailable;

        /// <summary>
        /// Owned by this view model: the RequestHandler setter disposes the previous handler
        /// whenever a new one or null is assigned.
        /// </summary>
        private TimeSeriesDataProviderRequestHandler _requestHandler;

        public BindingCollection<DataProvider> DataProviders { get; } =
            new BindingCollection<DataProvider>();
        public TimeIntervalSelectionViewModel TimeIntervalSelection { get; } =
            new TimeIntervalSelectionViewModel();
        public List<TimeSeriesDatabaseRequestOrder> RequestOrders { get; } =
            EnumHelper.GetValues<TimeSeriesDatabaseRequestOrder>();
        /// <summary>
        /// Filled only when the details table exists, with one entry for the master query and one
        /// for the details query.
        /// </summary>
        public BindingCollection<ViewModel> RequestModes { get; } =
            new BindingCollection<ViewModel>();
        /// <summary>
        /// Query editor for the "Record" table; DetailsDatabaseQueryViewModel is the one for
        /// "RecordDetail".
        /// </summary>
        public DatabaseQueryViewModel MasterDatabaseQueryViewModel { get; } =
            new DatabaseQueryViewModel();
        public DatabaseQueryViewModel DetailsDatabaseQueryViewModel { get; } =
            new DatabaseQueryViewModel();
        public TimeSeriesDatabaseResultsViewModel ResultsViewModel { get; } =
            new TimeSeriesDatabaseResultsViewModel();

        public TimeSeriesDatabaseViewModel()
        {
            Title = Resources.STR_TimeSeriesDatabaseViewModel_Title;
            ToolTipTitle = Resources.STR_TimeSeriesDatabaseViewModel_ToolTip;
            ToolTipDescription = Resources.STR_TimeSeriesDatabaseViewModel_ToolTipDescription;
            Icon = "DataSources16Icon";
            // Stays false until UpdateAvailability below finds at least one provider;
            // LoadPersistentState depends on this value.
            IsAvailable = false;

            // The defaults are applied here, before LoadPersistentState, so a saved interval can
            // then overwrite them.
            ResetTimeIntervalSelection();

            SearchCommand = new RelayCommand(OnSearch, CanSearch);

            ResultsViewModel.ActivateRecordRequested += OnActivateRecordRequested;
            ResultsViewModel.OpenRecordRequested += OnOpenRecordRequested;

            SaveLoadViewModel = new TimeSeriesDatabaseSaveLoadViewModel();
            SaveLoadViewModel.SaveRequested += OnSaveRequested;
            SaveLoadViewModel.LoadRequested += OnLoadRequested;

            var resourcesService = CurrentDomain.ResolveService<ResourcesService>();
            // A weak handler keeps the service from holding this view model alive; the event is
            // named by string, so it must match the event's actual name.
            WeakEventManager<ResourcesService, DataProvidersChangedEventArgs>.AddHandler(resourcesService, "DataProvidersChanged", OnDataProvidersChanged);
            DataProviders.AddRange(resourcesService.GetDataProviders(TimeSeriesDatabaseDataProviderType));
            // Selecting the first provider runs the setter, which builds the channel selection and
            // the query schema before any saved state is loaded.
            UpdateSelectedDataProvider();
            UpdateAvailability();

            // Disconnect messages drop the running request and its results; Dispose unregisters
            // this.
            Messenger.Default.Register<ConnectDisconnectMessage>(this, HandleDisconnect);

            // Runs last because it needs the provider list, the schema and IsAvailable already set
            // up.
            LoadPersistentState();
        }

        public event EventHandler<TimeSeriesDatabaseRecordEventArgs> ActivateRecordRequested;

        public DataProvider SelectedDataProvider
        {
            get => _selectedDataProvider;
            // Nothing happens unless the value actually changes. Setting null, as Dispose does,
            // only unsubscribes and clears the channel selection and schema.
            set
            {
                var oldDataProvider = _selectedDataProvider;
                if (!SetProperty(ref _selectedDataProvider, value))
                    return;

                if (oldDataProvider != null)
                    oldDataProvider.ConfigurationChanged -= OnDataProviderConfigurationChanged;
                if (_selectedDataProvider != null)
                    _selectedDataProvider.ConfigurationChanged += OnDataProviderConfigurationChanged;

                // A new channel selection is created per provider, so any previously selected
                // resources are lost on each switch.
                DataChannelsSelection = _selectedDataProvider != null
                    ? new DataChannelsSelectionViewModel(_selectedDataProvider)
                    : null;

                UpdateDatabaseQuerySchema();
            }
        }

        /// <summary>
        /// Null when there is no provider or when its configuration is invalid or of a newer
        /// version.
        /// </summary>
        public ClientConfig ClientConfig { get; private set; }

        public DataChannelsSelectionViewModel DataChannelsSelection
        {
            get => _dataChannelsSelection;
            set => SetProperty(ref _dataChannelsSelection, value);
        }

        public TimeSeriesDatabaseRequestOrder RequestOrder
        {
            get => _requestOrder;
            set => SetProperty(ref _requestOrder, value);
        }

        public ViewModel RequestMode
        {
            get => _requestMode;
            set => SetProperty(ref _requestMode, value);
        }

        public bool IsRequestModeAvailable
        {
            get => _isRequestModeAvailable;
            set => SetProperty(ref _isRequestModeAvailable, value);
        }

        public ICommand SearchCommand { get; }

        public TimeSeriesDataProviderRequestHandler RequestHandler
        {
            get => _requestHandler;
            // The old handler is unsubscribed before it is disposed, so its responses stop
            // reaching the results. Assigning null ends the current request without starting
            // another.
            set
            {
                var oldRequestHandler = _requestHandler;
                if (!SetProperty(ref _requestHandler, value))
                    return;

                if (oldRequestHandler != null)
                {
                    oldRequestHandler.ResponseReceived -= OnRequestHandlerResponseReceived;
                    oldRequestHandler.SafeDispose();
                }

                if (_requestHandler == null)
                    return;

                _requestHandler.ResponseReceived += OnRequestHandlerResponseReceived;
            }
        }

        public TimeSeriesDatabaseSaveLoadViewModel SaveLoadViewModel { get; }

        public void Dispose()
        {
            // Must run before SelectedDataProvider is cleared below, because building the contract
            // reads the selected provider.
            SavePersistentState();

            var resourcesService = CurrentDomain.ResolveService<ResourcesService>();
            WeakEventManager<ResourcesService, DataProvidersChangedEventArgs>.RemoveHandler(resourcesService, "DataProvidersChanged", OnDataProvidersChanged);

            SelectedDataProvider = null;
            RequestHandler = null;

            Messenger.Default.Unregister(this);
        }

        protected virtual void OnActivateRecordRequested(TimeSeriesDatabaseRecordEventArgs e)
        {
            ActivateRecordRequested?.Invoke(this, e);
        }

        private void UpdateAvailability()
        {
            IsAvailable = DataProviders.Count > 0;
        }

        /// <summary>
        /// Keeps the current selection while it is still listed; otherwise falls back to the first
        /// provider, or null when the list is empty.
        /// </summary>
        private void UpdateSelectedDataProvider()
        {
            if (SelectedDataProvider != null &&
                DataProviders.Contains(SelectedDataProvider))
                return;

            SelectedDataProvider = DataProviders.FirstOrDefault();
        }

        private void ResetTimeIntervalSelection()
        {
            TimeIntervalSelection.Mode = DefaultTimeIntervalSelectionMode;
            TimeIntervalSelection.TimeUnitCount = DefaultTimeUnitCount;
        }


        private void OnDataProvidersChanged(object sender, DataProvidersChangedEventArgs e)
        {
            // Only added providers are filtered by type; the removed ones are passed as they are.
            DataProviders.AddRange(e.Added.Where(x => x.Type == TimeSeriesDatabaseDataProviderType));
            DataProviders.RemoveRange(e.Removed);
            UpdateSelectedDataProvider();
            UpdateAvailability();
        }

        private void OnDataProviderConfigurationChanged(object sender, EventArgs e)
        {
            UpdateDatabaseQuerySchema();
        }

        /// <summary>
        /// The message is prefixed with the provider title, so a provider must be selected; the
        /// only callers run after UpdateDatabaseQuerySchema's null check.
        /// </summary>
        private void NotifyError(string error)
        {
            CurrentDomain.Domain.Notify(SeverityLevel.Error, SelectedDataProvider.Title + ": " + error);
        }

        /// <summary>
        /// Unknown field names do not stop initialization; they are reported together, for example
        /// "A, B", in a single notification.
        /// </summary>
        private void InitializeDatabaseQueryViewModel(DatabaseQueryViewModel vm, string tableName)
        {
            DatabaseQueryViewModelInitializer.InitializeColumns(vm, ClientConfig, tableName, out var invalidFields);
            if (invalidFields.Count > 0)
            {
                var error = string.Format(Resources.STR_TimeSeriesDatabaseViewModel_InvalidFieldsError, tableName, invalidFields.ElementsToString(", "));
                NotifyError(error);
            }
        }

        private void UpdateDatabaseQuerySchema()
        {
            // Reset database query schema/template
            ClientConfig = null;
            IsRequestModeAvailable = false;
            RequestMode = null;
            MasterDatabaseQueryViewModel.ClearDefinitions();
            DetailsDatabaseQueryViewModel.ClearDefinitions();

            if (SelectedDataProvider == null)
                return;

            // Check client configuration/schema
            try
            {
                // Only the version is read first, so a newer configuration that would not parse as
                // ClientConfig still gets the incompatible-version message; for example, version 2
                // is above the supported 1 and is rejected.
                var clientConfigVersion = Serializer.Deserialize<ClientConfigVersion>(SelectedDataProvider.Configuration);
                if (clientConfigVersion.Version > SupportedVersion)
                {
                    // Server configuration is of a newer version than supported
                    var error = ProductInformation.Replace(Resources.STR_TimeSeriesDatabaseViewModel_IncompatibleVersionError);
                    NotifyError(error);
                    return;
                }
                ClientConfig = Serializer.Deserialize<ClientConfig>(SelectedDataProvider.Configuration);
            }
            catch (Exception exception)
            {
                var error = string.Format(Resources.STR_TimeSeriesDatabaseViewModel_InvalidConfigurationError, exception.Message);
                NotifyError(error);
                return;
            }

            // Initialize master table
            InitializeDatabaseQueryViewModel(MasterDatabaseQueryViewModel, "Record");

            // Initialize details table
            InitializeDatabaseQueryViewModel(DetailsDatabaseQueryViewModel, "RecordDetail");

            // Check if master-details request mode is available
            IsRequestModeAvailable = ClientConfig.DataSchema.Tables.Exists(x => x.Name == "RecordDetail");

            if (IsRequestModeAvailable)
            {
                RequestModes.Reset(new[]
                {
                    new ViewModel { Title = MasterDatabaseQueryViewModel.Title, Tag = TimeSeriesDatabaseRequestMode.Transactions },
                    new ViewModel { Title = DetailsDatabaseQueryViewModel.Title, Tag = TimeSeriesDatabaseRequestMode.TransactionItems }
                });
                // When both modes exist, the details mode (TransactionItems) is selected by
                // default.
                RequestMode = RequestModes.First(x => (TimeSeriesDatabaseRequestMode)x.Tag == TimeSeriesDatabaseRequestMode.TransactionItems);
            }
        }

        /// <summary>
        /// The two query trees are joined under one AND group; a tree that converts to null is not
        /// added.
        /// </summary>
        private QueryRequest GetRequest(bool forceEmptyValues = false)
        {
            var conversionOptions = DatabaseQueryGroupToNodeConverter.ConversionOptions.None;
            // Set only when saving (GetCurrentQueryDataContract), so criteria without a value are
            // still serialized.
            if (forceEmptyValues) conversionOptions |= DatabaseQueryGroupToNodeConverter.ConversionOptions.ConvertEmptyValuesToOperands;

            var queryGroup = new GroupNode
            {
                LogicalOperator = LogicalOperator.And
            };
            queryGroup.Operands.AddNotNull(DatabaseQueryGroupToNodeConverter.Convert(MasterDatabaseQueryViewModel.Root, conversionOptions));
            queryGroup.Operands.AddNotNull(DatabaseQueryGroupToNodeConverter.Convert(DetailsDatabaseQueryViewModel.Root, conversionOptions));

            var interval = TimeIntervalSelection.GetInterval();

            // Details are requested only when the details mode is selected. At most 10000 records
            // are requested.
            var request = new QueryRequest
            {
                QueryRoot = queryGroup,
                RequestDetails = RequestMode != null && (TimeSeriesDatabaseRequestMode)RequestMode.Tag == TimeSeriesDatabaseRequestMode.TransactionItems,
                MinTime = interval.FirstTime,
                MaxTime = interval.LastTime,
                TimeSortOrder = RequestOrder == TimeSeriesDatabaseRequestOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending,
                MaxCount = 10000
            };

            // Only the FromToTime mode has an upper bound; for example, "last 10 units" sends
            // MinTime alone and leaves the end open.
            if (TimeIntervalSelection.Mode != TimeIntervalSelectionMode.FromToTime)
                request.MaxTime = null;

            return request;
        }

        /// <summary>
        /// A search needs a selected provider and valid criteria in both editors.
        /// </summary>
        private bool CanSearch(object args)
        {
            return
                SelectedDataProvider != null &&
                MasterDatabaseQueryViewModel.IsValid &&
                DetailsDatabaseQueryViewModel.IsValid;
        }

        private void OnSearch(object args)
        {
            // The comparer follows the chosen order, so records arriving in several responses stay
            // sorted the same way.
            ResultsViewModel.Clear();
            ResultsViewModel.SortComparer = new TimeSeriesDatabaseRecordComparer(RequestOrder);

            // The request and its settings are captured together so that later record dialogs
            // match this search.
            var request = GetRequest();
            _textHighlights = new TimeSeriesDatabaseTextHighlights(request);
            _requestClientConfig = ClientConfig;
            _requestIsRequestModeAvailable = IsRequestModeAvailable;

            ResultsViewModel.SetTextHighlights(_textHighlights);
            ResultsViewModel.ShowMasterDetailsColumns = request.RequestDetails;
            ResultsViewModel.DataProvider = SelectedDataProvider;

            // Assigning the new handler disposes the previous one, so responses from an older
            // search are not mixed into these results. DataChannelsSelection is non-null here
            // because CanSearch required a provider.
            RequestHandler = new TimeSeriesDataProviderRequestHandler(
                SelectedDataProvider,
                request,
                DataChannelsSelection.GetSelection());
            RequestHandler.Send();
        }

        private void OnRequestHandlerResponseReceived(object sender, DataProviderResponseEventArgs<TimeSeriesDataProviderResponse> e)
        {
            ResultsViewModel.AddResponse(e.Response);
        }

        private void OnActivateRecordRequested(object sender, TimeSeriesDatabaseRecordEventArgs e)
        {
            OnActivateRecordRequested(e);
        }

        /// <summary>
        /// Returns null if no search has run yet or if the configuration used for it has no
        /// "Record" table.
        /// </summary>
        private string TryGetRequestMasterTableDisplayName()
        {
            var requestClientConfig = _requestClientConfig;
            if (requestClientConfig == null)
                return null;

            var table = requestClientConfig.DataSchema.Tables.FirstOrDefault(x => x.Name == "Record");
            return table?.DisplayName;
        }

        private void OnOpenRecordRequested(object sender, TimeSeriesDatabaseRecordEventArgs e)
        {
            var transactionDialogViewModel = new TimeSeriesDatabaseTransactionDialogViewModel(
                e.Record,
                _textHighlights,
                _requestIsRequestModeAvailable);

            // The dialog keeps its own title unless a display name is found.
            var masterTableDisplayName = TryGetRequestMasterTableDisplayName();
            if (!string.IsNullOrEmpty(masterTableDisplayName))
                transactionDialogViewModel.Title = masterTableDisplayName;

            // The handler stays attached only while the dialog is shown; finally detaches it even
            // if ShowDialog throws.
            try
            {
                transactionDialogViewModel.ActivateRecordRequested += OnTransactionDialogActivateRecordRequested;
                transactionDialogViewModel.ShowDialog(e.EventSource);
            }
            finally
            {
                transactionDialogViewModel.ActivateRecordRequested -= OnTransactionDialogActivateRecordRequested;
            }
        }

        private void OnTransactionDialogActivateRecordRequested(object sender, TimeSeriesDatabaseRecordEventArgs e)
        {
            OnActivateRecordRequested(e);
        }

        /// <summary>
        /// DataProviders.First throws on an empty list, so this needs at least one provider.
        /// </summary>
        private void ResetQuery()
        {
            var firstDataProvider = DataProviders.First();
            // Assigning the same provider would not trigger the setter, so the schema is rebuilt
            // directly to clear the criteria.
            if (firstDataProvider == SelectedDataProvider)
                UpdateDatabaseQuerySchema();
            else
                SelectedDataProvider = firstDataProvider;

            ResetTimeIntervalSelection();

            DataChannelsSelection.SelectedResources.Reset();

            RequestOrder = DefaultRequestOrder;
        }

        private TimeSeriesDatabaseQueryDataContract GetCurrentQueryDataContract()
        {
            // Reads the backing field directly, so a provider must be selected. Resource
            // identifiers are stored as a sorted set.
            var dataContract = new TimeSeriesDatabaseQueryDataContract
            {
                DataProviderServerIdentifier = _selectedDataProvider.Server.Identifier,
                DataProviderIdentifier = _selectedDataProvider.Identifier,
                DataProviderTitle = _selectedDataProvider.Title,
                TimeIntervalSelection = TimeIntervalSelection.GetPersistentData(),
                Resources = new SortedSet<int>(DataChannelsSelection.SelectedResources.Select(x => ((IResource)x).Identifier)),
                RequestOrder = (int)RequestOrder
            };

            // The mode is stored only when it can be chosen; otherwise the contract keeps its
            // default value.
            if (IsRequestModeAvailable)
                dataContract.RequestMode = (int)RequestMode.Tag;

            // Only the query tree goes into the contract; the time and order fields of the request
            // are stored separately above.
            var request = GetRequest(forceEmptyValues: true);
            dataContract.QueryRequestRoot = Serializer.Serialize(request.QueryRoot);

            return dataContract;
        }

        /// <summary>
        /// A null uiEventSource means a silent load, as when restoring saved state, so no message
        /// boxes appear.
        /// </summary>
        private void LoadQuery(object uiEventSource, TimeSeriesDatabaseQueryDataContract contract)
        {
            if (contract == null)
                throw new ArgumentNullException(nameof(contract));

            // A contract without a provider identifier resets the query to its defaults.
            if (string.IsNullOrEmpty(contract.DataProviderIdentifier))
            {
                ResetQuery();
                return;
            }

            var newDataProvider = DataProviders.FirstOrDefault(x => x.Identifier == contract.DataProviderIdentifier);
            // If the saved provider is gone, the user is told and the current query is left
            // untouched.
            if (newDataProvider == null)
            {
                if (uiEventSource != null)
                {
                    MessageBox.Show(
                        uiEventSource,
                        string.Format(Resources.STR_TimeSeriesDatabase_DatabaseNotAvailable, contract.DataProviderTitle),
                        Resources.STR_TimeSeriesDatabase_QueryLoadFailed,
                        MessageBoxButton.OK,
                        MessageBoxImage.Exclamation,
                        null);
                }
                return;
            }

            // Must come before restoring resources and criteria, because it rebuilds
            // DataChannelsSelection and the query editors for this provider.
            SelectedDataProvider = newDataProvider;

            TimeIntervalSelection.SetPersistentData(contract.TimeIntervalSelection);

            var errors = new System.Text.StringBuilder();
            DataChannelsSelection.SelectedResources.Reset(SelectedDataProvider.Server.FindResources(contract.Resources));
            // Resources that can no longer be found are counted; for example, 3 found out of 5
            // saved reports 2 of 5 missing.
            if (DataChannelsSelection.SelectedResources.Count < contract.Resources.Count)
                errors.AppendLineOptional(
                    string.Format(Resources.STR_TimeSeriesDatabase_SourcesNotAvailable, contract.Resources.Count - DataChannelsSelection.SelectedResources.Count, contract.Resources.Count));

            RequestOrder = contract.RequestOrder.TryCast(DefaultRequestOrder);

            if (IsRequestModeAvailable)
            {
                // The saved mode applies only if the new schema offers it; otherwise the default
                // chosen by the schema stays.
                var requestMode = RequestModes.FirstOrDefault(x => (int)x.Tag == contract.RequestMode);
                if (requestMode != null)
                    RequestMode = requestMode;
            }

            try
            {
                var queryRequestRoot = Serializer.Deserialize<Node>(contract.QueryRequestRoot);
                // The same tree is offered to both editors, and the counts are added; for example,
                // 4 field nodes with 3 loaded reports 1 of 4 missing.
                var loadedCount = DatabaseQueryViewModelInitializer.InitializeItems(MasterDatabaseQueryViewModel, queryRequestRoot);
                loadedCount += DatabaseQueryViewModelInitializer.InitializeItems(DetailsDatabaseQueryViewModel, queryRequestRoot);
                var fieldNodeCount = DatabaseQueryViewModelInitializer.GetFieldNodeCount(queryRequestRoot);
                if (loadedCount < fieldNodeCount)
                    errors.AppendLineOptional(string.Format(Resources.STR_TimeSeriesDatabase_CriteriaNotAvailable, fieldNodeCount - loadedCount, fieldNodeCount));
            }
            catch
            {
                errors.AppendLineOptional(Resources.STR_TimeSeriesDatabase_QueryCriteriaLoadFailed);
            }

            // All problems are collected and shown together in one box after the parts that could
            // be loaded have been applied.
            if (uiEventSource != null && errors.Length > 0)
            {
                MessageBox.Show(
                    uiEventSource,
                    errors.ToString(),
                    Resources.STR_TimeSeriesDatabase_QueryLoadFailed,
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    Resources.STR_TimeSeriesDatabase_QueryLoadFailedDescription);
            }
        }

        private void OnSaveRequested(object sender, TimeSeriesDatabaseSaveLoadQueryRequestedEventArgs e)
        {
            // The contract is returned through the event args, and the save/load view model reads
            // it from there.
            e.DataContract = GetCurrentQueryDataContract();
        }

        private void OnLoadRequested(object sender, TimeSeriesDatabaseSaveLoadQueryRequestedEventArgs e)
        {
            LoadQuery(e.UIEventSource, e.DataContract);
        }

        private void HandleDisconnect(ConnectDisconnectMessage message)
        {
            // Every action other than Connect is treated as a disconnect.
            if (message.Action == ConnectDisconnectMessage.ActionType.Connect)
                return;

            // Dropping the handler disposes it, so no late responses refill the cleared results.
            RequestHandler = null;
            ResultsViewModel.Clear();
        }

        private void SavePersistentState()
        {
            // With no providers, no state is written, and any earlier saved state is kept
            // unchanged.
            if (!IsAvailable)
                return;

            var windowService = CurrentDomain.ResolveService<WindowService>();
            var dataContract = new TimeSeriesDatabaseDataContract
            {
                SelectedQueryIdentifier = SaveLoadViewModel.SelectedQuery.Identifier,
                CurrentQuery = GetCurrentQueryDataContract()
            };
            windowService.AddCustomDataContract(dataContract);
        }

        private void LoadPersistentState()
        {
            // The same availability check as on saving, so nothing is restored when no providers
            // exist.
            if (!IsAvailable)
                return;

            var windowService = CurrentDomain.ResolveService<WindowService>();
            var contract = windowService.GetCustomDataContract<TimeSeriesDatabaseDataContract>();
            if (contract == null)
                return;

            // The current query is restored silently. The saved query selection is then restored
            // only if a query with that identifier still exists.
            LoadQuery(null, contract.CurrentQuery);

            var selectedQuery = SaveLoadViewModel.Queries.FirstOrDefault(x => x.Identifier == contract.SelectedQueryIdentifier);
            if (selectedQuery == null)
                return;

            SaveLoadViewModel.SelectedQuery = selectedQuery;
        }
    }
}
