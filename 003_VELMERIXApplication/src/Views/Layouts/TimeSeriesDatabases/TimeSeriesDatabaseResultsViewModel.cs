/*
 * Holds the result grid of a time-series database query: the columns and records to show, the
 * selected record, and commands that turn a row activation or an open request into events for the
 * owner. Callers set highlights first and then pass each provider response to AddResponse, which
 * merges its columns by data key and appends its records. Clear empties everything before a new
 * query. Records is handed to the export provider at construction, and DataProvider is stored only
 * on that provider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using VMSManagedReports;
using VELMERIX.Common;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using Microsoft.TeamFoundation.MVVM;
using VMSTimeSeriesDatabases.Serialization;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
    public class TimeSeriesDatabaseResultsViewModel : ViewModel
    {
        private IComparer _sortComparer;
        private TimeSeriesDatabaseRecord _selectedRecord;
        /// <summary>
        /// Applied to columns only when they are first added, so it must be set before AddResponse;
        /// columns already in Columns keep the highlights they had.
        /// </summary>
        private TimeSeriesDatabaseTextHighlights _textHighlights;
        /// <summary>
        /// Read once from the application settings when the view model is created, so later changes
        /// to the setting are not seen.
        /// </summary>
        public bool ShowRecordingServerIdentifier { get; } = Properties.Settings.Default.TimeSeriesDatabase_ShowRecordingServerId;
        /// <summary>
        /// Plain auto-property without change notification. IsColumnShown reads it only when
        /// columns are added, so changing it later leaves existing columns in place.
        /// </summary>
        public bool ShowMasterDetailsColumns { get; set; } = true;
        public BindingCollection<TimeSeriesDatabaseColumn> Columns { get; } = new BindingCollection<TimeSeriesDatabaseColumn>();
        public BindingCollection<TimeSeriesDatabaseRecord> Records { get; } = new BindingCollection<TimeSeriesDatabaseRecord>();
        public event EventHandler<TimeSeriesDatabaseRecordEventArgs> ActivateRecordRequested;
        public event EventHandler<TimeSeriesDatabaseRecordEventArgs> OpenRecordRequested;

        private bool _showMasterColumns = true;
        /// <summary>
        /// Data keys of columns already in Columns, so a column repeated in later responses is
        /// added only once.
        /// </summary>
        private readonly HashSet<string> _knownColumns = new HashSet<string>();

        public bool ShowMasterColumns
        {
            get => _showMasterColumns;
            set => SetProperty(ref _showMasterColumns, value);
        }

        public TimeSeriesDatabaseResultsViewModel()
        {
            ActivateRecordCommand = new RelayCommand(OnActivateRecord);
            OpenRecordCommand = new WindowRelayCommand(OnOpenRecord, CanOpenRecord);
            ExportEventEntriesProvider = new TimeSeriesDatabaseExportEventEntriesProvider(Records);
        }

        public IComparer SortComparer
        {
            get => _sortComparer;
            set => SetProperty(ref _sortComparer, value);
        }

        /// <summary>
        /// Has no backing field: reads and writes go to ExportEventEntriesProvider, and no change
        /// notification is raised here.
        /// </summary>
        public DataProvider DataProvider
        {
            get => ExportEventEntriesProvider.DataProvider;
            set => ExportEventEntriesProvider.DataProvider = value;
        }

        public TimeSeriesDatabaseRecord SelectedRecord
        {
            get => _selectedRecord;
            set => SetProperty(ref _selectedRecord, value);
        }

        public ICommand ActivateRecordCommand { get; }
        public IWindowCommand OpenRecordCommand { get; }
        public TimeSeriesDatabaseExportEventEntriesProvider ExportEventEntriesProvider { get; }

        /// <summary>
        /// _knownColumns is cleared together with Columns; otherwise keys seen in the previous
        /// query would block the new query's columns.
        /// </summary>
        public void Clear()
        {
            Columns.Clear();
            _knownColumns.Clear();
            Records.Clear();
            SelectedRecord = null;
        }

        public void SetTextHighlights(TimeSeriesDatabaseTextHighlights textHighlights)
        {
            _textHighlights = textHighlights;
        }

        /// <summary>
        /// Columns are merged before records are appended. Example: a first response with columns A
        /// and B and a second with B and C leave Columns as A, B, C, and all records of both
        /// responses are appended in arrival order.
        /// </summary>
        public void AddResponse(TimeSeriesDataProviderResponse response)
        {
            AddUserDefinedColumns(response);
            Records.AddRange(response.Records);
        }

        #region Event handlers

        protected virtual void OnActivateRecordRequested(TimeSeriesDatabaseRecordEventArgs e)
        {
            ActivateRecordRequested?.Invoke(this, e);
        }

        protected virtual void OnOpenRecordRequested(TimeSeriesDatabaseRecordEventArgs e)
        {
            OpenRecordRequested?.Invoke(this, e);
        }

        #endregion
        #region Private functions

        private bool IsColumnShown(TimeSeriesDatabaseColumn column)
        {
            // Master columns follow ShowMasterColumns, and all others follow
            // ShowMasterDetailsColumns.
            return column.IsMasterColumn ? ShowMasterColumns : ShowMasterDetailsColumns;
        }

        private void AddUserDefinedColumns(TimeSeriesDataProviderResponse response)
        {
            foreach (var column in response.Columns)
            {
                // Because of short-circuiting, a hidden column never reaches _knownColumns.Add and
                // its key stays unrecorded. A shown column whose key was already added is skipped.
                if (!IsColumnShown(column) || !_knownColumns.Add(column.DataKey))
                {
                    continue;
                }
                // Null when no highlights were set.
                column.Highlights = _textHighlights?.GetColumnHighlights(column.DataKey);
                Columns.Add(column);
            }
        }

        #endregion

        #region Commands

        private void OnActivateRecord(object arg)
        {
            // The command argument must be a TimeSeriesDatabaseRecord or null; any other type
            // makes the cast throw InvalidCastException.
            OnActivateRecordRequested(new TimeSeriesDatabaseRecordEventArgs((TimeSeriesDatabaseRecord)arg));
        }

        private bool CanOpenRecord(object sender, object args)
        {
            // Open is allowed only while a record is selected.
            return SelectedRecord != null;
        }

        private void OnOpenRecord(object sender, object args)
        {
            // The UI element that invoked the command is passed on as EventSource.
            OnOpenRecordRequested(new TimeSeriesDatabaseRecordEventArgs(SelectedRecord) { EventSource = sender });
        }

        #endregion
    }
}
