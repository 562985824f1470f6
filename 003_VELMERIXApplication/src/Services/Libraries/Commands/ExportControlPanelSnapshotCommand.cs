/*
 * Saves a control panel screenshot as a PNG or JPEG file and adds that file to the library through
 * LibraryService. Setting Title or ScreenshotExporter recomputes IsEnabled, so the command is
 * enabled only when it has an exporter and a non-empty title. GetTitle and GetTime supply the
 * title and time to the base class. Execute builds a target path from the export settings, encodes
 * the captured image into it, and then registers the file.
 */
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

        /// <summary>
        /// The parameterless constructor resolves LibraryService from the current domain, while the
        /// internal one takes the service directly.
        /// </summary>
        public ExportControlPanelSnapshotCommand()
        {
            _libraryService = CurrentDomain.ResolveService<LibraryService>();
        }

        internal ExportControlPanelSnapshotCommand(LibraryService libraryService)
        {
            _libraryService = libraryService;
        }

        #endregion

        #region Public properties

        public string Title
        {
            get => _title;
            set
            {
                // Assigning the same value again skips UpdateState.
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
            // An unset Time stays DateTime.MinValue, which is treated as "now" in UTC.
            return Time == DateTime.MinValue ? DateTime.UtcNow : Time;
        }

        protected override void Executing()
        {
            // Do nothing
        }

        protected override void Execute(string title, DateTime time, SnapshotExportSettings settings)
        {
            // With no exporter there is nothing to capture, so no file is written.
            if (_screenshotExporter == null)
                return;

            if (settings == null)
                settings = _libraryService.DefaultSnapshotExportSettings;

            // Output types other than Png and Jpg end the command without output.
            if (settings.OutputType != Quanelin.Export.ExportOutputType.Png && settings.OutputType != Quanelin.Export.ExportOutputType.Jpg)
                return;

            var fileName = settings.UseDefaultPath ? _libraryService.DefaultPath : settings.Path;
            fileName = Path.Combine(fileName, settings.FileNameMask);
            // The extension is changed before the title is inserted, so a dot inside the title
            // cannot be taken as the extension.
            fileName = Path.ChangeExtension(fileName, settings.OutputType.GetFileExtension());
            fileName = LibraryService.FormatPatternString(fileName, title, time);
            fileName = LibraryService.GetNonexistentPath(fileName);
            LibraryService.CreatePath(fileName);

            var image = _screenshotExporter.ExportScreenshot();
            // FileMode.Create overwrites a file that already exists at this path.
            using(var fileStream = new FileStream(fileName, FileMode.Create))
            {
                BitmapEncoder encoder;
                // Because of the earlier check, any type other than Png here is Jpg.
                if (settings.OutputType != Quanelin.Export.ExportOutputType.Png)
                    encoder = new JpegBitmapEncoder();
                else
                    encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(image));
                encoder.Save(fileStream);
            }

            // The item is registered only after the stream is disposed, so the file is complete by
            // then.
            _libraryService.AddItem(fileName, true);
        }

        protected override void Executed(bool cancelled)
        {
            // Do nothing
        }

        #endregion

        #region Private methods

        private void UpdateState()
        {
            IsEnabled = _screenshotExporter != null && !string.IsNullOrEmpty(_title);
        }

        #endregion
    }
}
