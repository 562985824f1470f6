using System;
using System.IO;
using System.Windows.Media.Imaging;
using VELMERIX.Application.Components;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Libraries.Extensions;

namespace VELMERIX.Application.Services.Libraries.Commands
{
    public class ExportControlPanelSnapshotCommand : ExportSnapshotCommandBase
    {
        #region Private fields

        private string _title;
        private IExportControlPanelScreenshot _screenshotExporter;

        #endregion

        #region Private readonly fields

        private readonly LibraryService _libraryService;

        #endregion

        #region Constructors

        public ExportControlPanelSnapshotCommand()
        {
            _libraryService = CurrentDomain.ResolveService<LibraryService>();
        }

        #endregion

        #region Public properties

        public string Title
        {
            get => _title;
            set
            {
                if (_title == value) return;
                _title = value;
                UpdateState();
            }
        }

        public DateTime Time { get; set; }

        public IExportControlPanelScreenshot ScreenshotExporter
        {
            get => _screenshotExporter;
            set
            {
                if (_screenshotExporter == value) return;
                _screenshotExporter = value;
                UpdateState();
            }
        }

        #endregion

        #region ExportSnapshotCommandBase implementation

        protected override string GetTitle()
        {
            return _title;
        }

        protected override DateTime GetTime()
        {
            // An unset Time (DateTime.MinValue) means "now", taken in UTC.
            return Time == DateTime.MinValue ? DateTime.UtcNow : Time;
        }

        protected override void Executing()
        {
            // Do nothing
        }

        protected override void Execute(string title, DateTime time, SnapshotExportSettings settings)
        {
            if (_screenshotExporter == null)
                return;

            ExportSnapshot(_libraryService, _screenshotExporter.ExportScreenshot, title, time, settings);
        }

        protected override void Executed(bool cancelled)
        {
            // Do nothing
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The command is enabled only when both an exporter and a non-empty title are set, so
        /// Execute normally has both.
        /// </summary>
        private void UpdateState()
        {
            IsEnabled = _screenshotExporter != null && !string.IsNullOrEmpty(_title);
        }

        #endregion
    }
}
