using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Controls.MVVM;
using System;
using System.ComponentModel;

namespace VELMERIX.Application.Views.Settings.Export
{
    /// <summary>
    /// Video export options view model.
    /// </summary>
    public class VideoExportViewModel : ViewModel, IChangeTracking
    {
        private readonly VideoExportSettings _settings;
        private readonly Action<VideoExportSettings> _applyAction;

        /// <summary>
        /// Works on a copy of the given settings; AcceptChanges hands another copy to applyAction.
        /// </summary>
        public VideoExportViewModel(VideoExportSettings settings, Action<VideoExportSettings> applyAction)
        {
            Title = Resources.STR_VideoExportViewModel_Title;

            _settings = new VideoExportSettings(settings);
            _applyAction = applyAction;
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
