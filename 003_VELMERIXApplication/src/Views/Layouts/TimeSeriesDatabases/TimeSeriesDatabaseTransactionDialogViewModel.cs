/*
 * Drives the dialog for one query record. It lists the record's master fields and, when details
 * are requested, sends a query for that record's detail rows into an embedded results view model
 * with master columns hidden. Selecting a master field that holds a DateTime, or activating a
 * detail row, raises ActivateRecordRequested. The export and copy-to-clipboard view models are
 * wired to the results view model's provider and collections. Terminate disposes the request
 * handler that feeds responses into the results.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Views.Generic.CopyToClipboard;
using VELMERIX.Application.Views.Generic.Export.EventEntries;
using VMSTimeSeriesDatabases.Serialization;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
    public class TimeSeriesDatabaseTransactionDialogViewModel : DialogViewModel
    {
        private readonly TimeSeriesDatabaseTextHighlights _textHighlights;

        /// <summary>
        /// Filled once by InitializeMasterFields during construction; a plain list without change
        /// notification.
        /// </summary>
        public List<MasterField> MasterFields { get; } = new List<MasterField>();
        public TimeSeriesDatabaseResultsViewModel ResultsViewModel { get; } = new TimeSeriesDatabaseResultsViewModel();
        public event System.EventHandler<TimeSeriesDatabaseRecordEventArgs> ActivateRecordRequested;
        public ExportEventEntriesViewModel ExportEventEntries { get; } = new ExportEventEntriesViewModel();
        public CopyToClipboardViewModel CopyViewModel { get; } = new CopyToClipboardViewModel();

        public bool ShowDetails { get; set; }

        private MasterField _selectedMasterField;

        public MasterField SelectedMasterField
        {
            get => _selectedMasterField;
            set
            {
                // A change to null, as made by the detail-row handler, stops here without raising
                // anything.
                if (!SetProperty(ref _selectedMasterField, value)) return;
                if (_selectedMasterField == null) return;
                // Clears the selected detail record before a possible activation.
                ResultsViewModel.SelectedRecord = null;
                // Only DateTime values cause activation. A field such as the start time raises the
                // event with a record carrying just that Time, while text fields raise nothing.
                if (_selectedMasterField.Value is System.DateTime time)
                {
                    var record = new TimeSeriesDatabaseRecord
                    {
                        Time = time
                    };
                    OnActivateRecordRequested(new TimeSeriesDatabaseRecordEventArgs(record) { EventSource = this });
                }
            }
        }

        /// <summary>
        /// Assigned only by RequestTransaction, so it stays null when the dialog is opened without
        /// details.
        /// </summary>
        public TimeSeriesDataProviderRequestHandler RequestHandler { get; private set; }

        public TimeSeriesDatabaseTransactionDialogViewModel(TimeSeriesDatabaseRecord record,
                TimeSeriesDatabaseTextHighlights textHighlights, bool showDetails)
        {
            Title = Resources.STR_TimeSeriesDatabaseTransactionDialogViewModel_Title;
            _textHighlights = textHighlights;
            // Must be set before any response arrives, because column visibility is checked only
            // when columns are first added.
            ResultsViewModel.ShowMasterColumns = false;
            ResultsViewModel.DataProvider = record.DataProvider;
            // Set before RequestTransaction so that the first columns added already get their
            // highlights.
            ResultsViewModel.SetTextHighlights(_textHighlights);
            ResultsViewModel.ActivateRecordRequested += OnActivateRecordRequested;
            ExportEventEntries.EntriesProvider = ResultsViewModel.ExportEventEntriesProvider;
            InitializeMasterFields(record);
            // The copy view model receives the results' Records and Columns. ShowMasterColumns is
            // a bool copied at this point, so it is false.
            CopyViewModel.Records = ResultsViewModel.Records;
            CopyViewModel.EntriesColumns = ResultsViewModel.Columns;
            CopyViewModel.ShowMasterColumns = ResultsViewModel.ShowMasterColumns;
            CopyViewModel.ShowRecordingServerIdentifier = ResultsViewModel.ShowRecordingServerIdentifier;
            CopyViewModel.MasterFields = MasterFields;
            ShowDetails = showDetails;
            // Without details no request is sent, and the results stay empty.
            if (ShowDetails)
            {
                RequestTransaction(record);
            }
        }

        public override void Terminate()
        {
            RequestHandler.SafeDispose();
        }

        protected override FrameworkElement CreateDefaultView() => new TimeSeriesDatabaseTransactionDialogView();

        protected virtual void OnActivateRecordRequested(TimeSeriesDatabaseRecordEventArgs e)
        {
            ActivateRecordRequested?.Invoke(this, e);
        }

        private void InitializeMasterFields(TimeSeriesDatabaseRecord record)
        {
            var masterData = record.MasterData;

            // Fields appear in a fixed order: start time, end time if present, database title,
            // source title if present, then the schema's user-defined fields with their values and
            // highlights.
            MasterFields.Add(new MasterField(Resources.STR_TimeSeriesDatabaseTransactionDialogViewModel_StartTime,
                masterData.StartTime));
            if (masterData.EndTime != null)
            {
                MasterFields.Add(new MasterField(Resources.STR_TimeSeriesDatabaseTransactionDialogViewModel_EndTime,
                    masterData.EndTime));
            }

            MasterFields.Add(new MasterField(Resources.STR_TimeSeriesDatabaseTransactionDialogViewModel_Database,
                record.DataProvider.Title));
            if (record.Source != null)
            {
                MasterFields.Add(new MasterField(Resources.STR_TimeSeriesDatabaseTransactionDialogViewModel_Source,
                    record.Source.Title));
            }

            MasterFields.AddRange(masterData.Schema.GetUserDefinedFields()
                .Select(x => new MasterField(x.DisplayName, masterData.Data[x.Id],
                    _textHighlights?.GetColumnHighlights(x.Id))));
        }

        private void RequestTransaction(TimeSeriesDatabaseRecord record)
        {
            // The query matches rows whose field with the given fixed id equals the record's
            // master identifier; the And group holds no other condition.
            var groupNode = new GroupNode
            {
                LogicalOperator = LogicalOperator.And,
                Operands =
                {
                    new LongNode{ FieldId = "A6A606EB-17DD-479C-9234-939A5E747615", Value = record.MasterData.Identifier, Operator = NumericOperator.Equals}
                }
            };

            // Asks for detail rows in ascending time order, limited to the record's database file
            // and to at most MaxCount rows.
            var request = new QueryRequest
            {
                QueryRoot = groupNode,
                DatabaseFileId = record.MasterData.DatabaseFileId,
                RequestDetails = true,
                TimeSortOrder = SortOrder.Ascending,
                MaxCount = 100000,
            };

            // The handler is scoped to the record's data channel and recording server.
            RequestHandler = new TimeSeriesDataProviderRequestHandler(record.DataProvider, request,
                new[] { record.MasterData.DataChannelIdentifier },
                record.RecordingServerIdentifier);
            // The handler is attached before Send, so responses raised during or after sending
            // reach the results.
            RequestHandler.ResponseReceived += OnRequestHandlerResponseReceived;
            RequestHandler.Send();
        }

        private void OnRequestHandlerResponseReceived(object sender, DataProviderResponseEventArgs<TimeSeriesDataProviderResponse> e)
        {
            // Each response is merged in: new columns are added once per data key, and records are
            // appended.
            ResultsViewModel.AddResponse(e.Response);
        }

        private void OnActivateRecordRequested(object sender, TimeSeriesDatabaseRecordEventArgs e)
        {
            // Clears the master field selection before forwarding; the null assignment itself
            // raises nothing.
            SelectedMasterField = null;
            OnActivateRecordRequested(e);
        }

        #region Nested types

        public class MasterField
        {
            /// <summary>
            /// Highlights is optional and stays null for the built-in fields: start and end time,
            /// database, and source.
            /// </summary>
            public MasterField(string title, object value, string highlights = null)
            {
                Title = title;
                Value = value;
                Highlights = highlights;
            }

            public string Title { get; set; }
            public object Value { get; set; }
            public string Highlights { get; set; }
        }

        #endregion
    }
}
