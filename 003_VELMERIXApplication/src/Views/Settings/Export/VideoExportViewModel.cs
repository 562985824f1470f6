using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.MVVM;
using System;
using System.ComponentModel;

namespace VELMERIX.Application.Views.Settings.Export
{
    /// <summary>
    /// Video export options view model: the folder videos are exported to and the mask their
    /// file names are made from.
    /// </summary>
    public class VideoExportViewModel : ViewModel, IChangeTracking
    {
        private readonly VideoExportSettings _settings;
        private readonly Action<VideoExportSettings> _applyAction;
        private bool _isValidPath;
        private bool _isValidFileNameMask;

        /// <summary>
        /// Works on a copy of the given settings; AcceptChanges hands another copy to applyAction.
        /// </summary>
        public VideoExportViewModel(VideoExportSettings settings, Action<VideoExportSettings> applyAction)
        {
            Title = Resources.STR_VideoExportViewModel_Title;

            _settings = new VideoExportSettings(settings);
            _applyAction = applyAction;
            _isValidPath = _settings.Path.IsValidFilePath(false);
            _isValidFileNameMask = StringExtensions.IsValidFileName(_settings.FileNameMask, false);
        }

        /// <summary>
        /// Whether videos go to the library's folder; else to <see cref="Path"/>.
        /// </summary>
        public bool UseDefaultPath
        {
            get => _settings.UseDefaultPath;
            set => SetProperty(ref _settings.UseDefaultPath, value);
        }

        public string Path
        {
            get => _settings.Path;
            set
            {
                // An invalid folder or mask is still kept and only flagged.
                IsValidPath = value.IsValidFilePath(false);
                SetProperty(ref _settings.Path, value);
            }
        }

        public bool IsValidPath
        {
            get => _isValidPath;
            set => SetProperty(ref _isValidPath, value);
        }

        public string FileNameMask
        {
            get => _settings.FileNameMask;
            set
            {
                IsValidFileNameMask = StringExtensions.IsValidFileName(value, false);
                SetProperty(ref _settings.FileNameMask, value);
            }
        }

        public bool IsValidFileNameMask
        {
            get => _isValidFileNameMask;
            set => SetProperty(ref _isValidFileNameMask, value);
        }

        #region IChangeTracking

        public void AcceptChanges()
        {
            _applyAction(new VideoExportSettings(_settings));
        }

        public bool IsChanged => false;

        #endregion
    }
}
