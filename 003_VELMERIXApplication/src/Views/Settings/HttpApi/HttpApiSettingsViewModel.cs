using System.ComponentModel;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.HttpApi;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Settings.HttpApi
{
    /// <summary>
    /// Settings page that turns the HTTP API on and sets its port; edits are written to
    /// HttpApiService only when AcceptChanges runs, and the service then restarts its server.
    /// </summary>
    public class HttpApiSettingsViewModel : ViewModel, IChangeTracking
    {
        private static readonly string WindowTitle = Resources.STR_HttpApiSettingsViewModel_WindowTitle;
        private readonly HttpApiService _httpApiService;
        private bool _isHttpApiEnabled;
        private int _httpApiPort;
        private bool _isExternalConnectionsEnabled;

        /// <summary>
        /// Starts from the values the service holds now. They are set through the properties, so
        /// bound controls get change notifications for the initial state too.
        /// </summary>
        public HttpApiSettingsViewModel()
        {
            Title = WindowTitle;
            _httpApiService = CurrentDomain.ResolveService<HttpApiService>();

            IsHttpApiEnabled = _httpApiService.IsHttpApiEnabled;
            HttpApiPort = _httpApiService.HttpApiPort;
            IsExternalConnectionsEnabled = _httpApiService.IsExternalConnectionsEnabled;
        }

        public bool IsHttpApiEnabled
        {
            get { return _isHttpApiEnabled; }
            set { SetProperty(ref _isHttpApiEnabled, value); }
        }

        public int HttpApiPort
        {
            get { return _httpApiPort; }
            // No range check is made here. Whatever int is set reaches HttpApiService unchanged
            // when AcceptChanges runs.
            set { SetProperty(ref _httpApiPort, value); }
        }

        public bool IsExternalConnectionsEnabled
        {
            get { return _isExternalConnectionsEnabled; }
            set { SetProperty(ref _isExternalConnectionsEnabled, value); }
        }

        #region IChangeTracking

        public void AcceptChanges()
        {
            // The three values are written one at a time, each to its own service property.
            // Nothing here groups them into a single update.
            _httpApiService.IsHttpApiEnabled = IsHttpApiEnabled;
            _httpApiService.HttpApiPort = HttpApiPort;
            _httpApiService.IsExternalConnectionsEnabled = IsExternalConnectionsEnabled;
        }

        public bool IsChanged
        {
            get { return false; }
        }

        #endregion
    }
}
