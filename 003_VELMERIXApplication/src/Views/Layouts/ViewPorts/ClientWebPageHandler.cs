/*
 * Holds the page logic behind the web page view model. It writes the page configuration into an
 * IClientWebPageBrowserProperties target and answers domain, credential, download and media
 * permission questions. Configuration first reaches the target through Initialize, then again on
 * every ConfigurationChanged event of the page. A navigation history writes its applied entries
 * back through the same target's Address. Back and forward overlays are bound to the history in
 * the constructor, while the reload command arrives later. Downloads are registered as library
 * items and tracked by a nested handler until they complete or are removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Input;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Helpers;
using CefSharp;
using CentralServer;
using VELMERIX.Shared.Visibility;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.HttpApi;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Application.Views.Connections;
using VELMERIX.Controls;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class ClientWebPageHandler : IDisposable
    {
        /// <summary>
        /// Value given to AllowedPopupCount when the page allows URL popups; otherwise the count is
        /// 0.
        /// </summary>
        private const int MaxPopupModalDialogDepth = 5;
        private readonly IClientWebPageBrowserProperties _clientWebPageBrowserProperties;
        private readonly ClientWebPageBrowserHistory _history = new ClientWebPageBrowserHistory();

        /// <summary>
        /// Pairs each media permission flag with the overlay that controls it.
        /// DesktopCaptureCommand governs both desktop video and desktop audio, so disabling that
        /// one overlay removes two flags in GetAllowedPermissions.
        /// </summary>
        private static readonly List<Tuple<OverlayType, MediaAccessPermissionType>> MediaAccessPermissions =
            new List<Tuple<OverlayType, MediaAccessPermissionType>>(4)
            {
                new Tuple<OverlayType, MediaAccessPermissionType>(OverlayType.MicrophoneCommand, MediaAccessPermissionType.DeviceAudioCapture),
                new Tuple<OverlayType, MediaAccessPermissionType>(OverlayType.CameraCommand, MediaAccessPermissionType.DeviceVideoCapture),
                new Tuple<OverlayType, MediaAccessPermissionType>(OverlayType.DesktopCaptureCommand, MediaAccessPermissionType.DesktopVideoCapture),
                new Tuple<OverlayType, MediaAccessPermissionType>(OverlayType.DesktopCaptureCommand, MediaAccessPermissionType.DesktopAudioCapture)
            };

        /// <summary>
        /// SetWebBrowserCommand finds entries here by OverlayType and throws ArgumentException when
        /// none matches, so this list must hold an entry for each type it is called with.
        /// </summary>
        private readonly List<CommandViewModel> _webBrowserCommands = new List<CommandViewModel>(3)
        {
            new WebBrowserNavigateBackViewModel(),
            new WebBrowserNavigateForwardViewModel(),
            new WebBrowserRefreshViewModel()
        };

        public ClientWebPageHandler(ClientWebPage page, IClientWebPageBrowserProperties clientWebPageBrowserProperties)
        {
            Page = page;
            _clientWebPageBrowserProperties = clientWebPageBrowserProperties;
            // Unsubscribed in Dispose; until Initialize runs, nothing has been written to the
            // properties target.
            Page.ConfigurationChanged += OnPageConfigurationChanged;
            _history.Apply += OnHistoryApply;
            // The history's own commands drive the back and forward overlays; reload is attached
            // later through ReloadCommand.
            SetWebBrowserCommand(OverlayType.NavigateBackCommand, _history.BackCommand);
            SetWebBrowserCommand(OverlayType.NavigateForwardCommand, _history.ForwardCommand);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public ClientWebPage Page { get; }

        public List<CommandViewModel> WebBrowserCommands => _webBrowserCommands;

        public ICommand ReloadCommand
        {
            set
            {
                // A null value leaves the previously set reload command in place instead of
                // clearing it.
                if (value == null) return;
                SetWebBrowserCommand(OverlayType.ReloadCommand, value);
            }
        }

        public void Initialize()
        {
            UpdateConfiguration();
        }

        public void AddHistory(string address)
        {
            _history.Add(address);
        }

        public bool Authorize(object owner, string title, string host, out string user, out string password)
        {
            // Out values start empty, so a cancelled dialog returns false with empty credentials.
            user = string.Empty;
            password = string.Empty;
            var connectionCredentialsViewModel = new ConnectionCredentialsViewModel(title, user, password)
            {
                IsDomainAllowed = false
            };
            if (!new Dialog(owner, new ConnectionCredentialsView(), connectionCredentialsViewModel).ShowDialog())
                return false;
            user = connectionCredentialsViewModel.UserName;
            password = connectionCredentialsViewModel.ServerPassword;
            return true;
        }

        /// <summary>
        /// Yields this handler's page first, then every ClientWebPage resource from
        /// ResourcesService. The sequence is lazy, so the resources are read again each time it is
        /// enumerated.
        /// </summary>
        public IEnumerable<ClientWebPage> GetAllowedDomainPages()
        {
            yield return Page;

            foreach (var page in CurrentDomain.ResolveService<ResourcesService>().GetResources<ClientWebPage>())
                yield return page;
        }

        public IEnumerable<string> GetAllowedDomains()
        {
            return GetAllowedDomainPages().Select(x => x.Configuration.Address.ToUri().GetDomain());
        }

        public bool IsAllowedUri(Uri uri)
        {
            // Must run on the dispatcher thread; any other thread gets InvalidOperationException
            // before any domain is compared.
            if (!CurrentDomain.Dispatcher.CheckAccess())
                throw new InvalidOperationException();

            var requestedDomain = uri.GetDomain();
            return GetAllowedDomains().Any(allowedDomain =>
                IsSameOrSubdomain(requestedDomain, allowedDomain));
        }

        /// <summary>
        /// Matches exact domains case-insensitively, or subdomains on a dot boundary. With allowed
        /// 'example.com', 'a.example.com' passes through the suffix '.example.com' but
        /// 'badexample.com' fails. An allowed '.example.com' is used as the suffix unchanged, so
        /// 'example.com' itself then does not match.
        /// </summary>
        private static bool IsSameOrSubdomain(string requestedDomain, string allowedDomain)
        {
            if (string.Equals(requestedDomain, allowedDomain, StringComparison.OrdinalIgnoreCase))
                return true;
            var suffix = allowedDomain.StartsWith(".", StringComparison.Ordinal) ? allowedDomain : "." + allowedDomain;
            return requestedDomain.EndsWith(suffix, StringComparison.OrdinalIgnoreCase);
        }

        public void OnError(SeverityLevel severity, string message)
        {
            NotifyError(severity, message);
        }

        public void OnDownloadRequested(object sender, IClientWebPageBrowserDownloadRequest request)
        {
            try
            {
                // A forbidden download is reported as an error and the request never gets
                // Continue.
                if (!Page.Configuration.AllowDownloads)
                {
                    OnError(SeverityLevel.Error, Properties.Resources.STR_ClientWebPage_DownloadForbidden);
                    return;
                }


                var libraryService = CurrentDomain.ResolveService<LibraryService>();
                var defaultSettings = new ExportSettingsBase
                {
                    UseDefaultPath = libraryService.UseDefaultPath,
                    Path = libraryService.DefaultPath,
                };

                // When the destination settings call returns false, the download is dropped
                // without any notification.
                if (!LibraryServiceSettingsHelper.GetDestinationSettings(
                    sender,
                    Path.GetFileNameWithoutExtension(request.SuggestedName),
                    defaultSettings))
                    return;

                // The file name is FileNameMask plus the suggested extension: suggested
                // 'report.pdf' with Path 'D:\Lib' and mask 'report' gives 'D:\Lib\report.pdf'
                // before GetNonexistentPath is applied.
                var downloadPath = Path.Combine(
                    defaultSettings.Path,
                    defaultSettings.FileNameMask) + Path.GetExtension(request.SuggestedName);
                downloadPath = LibraryService.GetNonexistentPath(downloadPath);
                LibraryService.CreatePath(downloadPath);
                var libraryItem = libraryService.AddItem(downloadPath, false);
                // The handler is not stored; its subscription to the request's StateUpdated event
                // keeps it reachable while the request is.
                var requestHandler = new DownloadRequestHandler(request, libraryItem);
                // Continue comes only after the library item and its tracking handler exist, so
                // state updates already have a receiver.
                request.Continue(downloadPath);
            }
            catch (CSException exc)
            {
                NotifyError(SeverityLevel.Error, exc.Message);
            }
        }

        /// <summary>
        /// Clears each requested flag whose controlling overlay is disabled in the layout
        /// appearance. Requesting audio and video capture with the camera overlay disabled returns
        /// audio capture alone. Flags without an entry in the table pass through unchanged.
        /// </summary>
        public MediaAccessPermissionType GetAllowedPermissions(MediaAccessPermissionType requested)
        {
            var layoutAppearance = CurrentDomain.ResolveService<LayoutAppearanceService>();
            foreach (var item in MediaAccessPermissions)
            {
                if (!layoutAppearance.GetAppearanceEnabled(item.Item1))
                    requested &= ~item.Item2;
            }
            return requested;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Page.ConfigurationChanged -= OnPageConfigurationChanged;
            }
        }

        /// <summary>
        /// Runs from Initialize and on each page configuration change, rewriting every setting each
        /// time.
        /// </summary>
        private void UpdateConfiguration()
        {
            _clientWebPageBrowserProperties.Address = FormatAddress();
            _clientWebPageBrowserProperties.AllowedPopupCount = Page.Configuration.AllowUrlPopups
                ? MaxPopupModalDialogDepth
                : 0;
            _clientWebPageBrowserProperties.IsPromptAllowed = Page.Configuration.AllowAlertPopups;
            _clientWebPageBrowserProperties.IsUploadAllowed = Page.Configuration.AllowUploads;
            _clientWebPageBrowserProperties.IgnoreCertificateErrors = Page.Configuration.IgnoreCertificates;
        }

        private void OnPageConfigurationChanged(object sender, EventArgs e)
        {
            UpdateConfiguration();
        }

        private void SetWebBrowserCommand(OverlayType type, ICommand command)
        {
            var overlay = _webBrowserCommands.FirstOrDefault(x => x.OverlayType == type);
            if (overlay == null)
                throw new ArgumentException();
            overlay.Command = command;
        }

        /// <summary>
        /// Applying a history entry sets the target's Address; in the view model that setter calls
        /// AddHistory again when the value changes.
        /// </summary>
        private void OnHistoryApply(object sender, string e)
        {
            _clientWebPageBrowserProperties.Address = e;
        }

        private void NotifyError(SeverityLevel severity, string message)
        {
            // Messages are prefixed with the page title, as 'Title: message'.
            CurrentDomain.Domain.Notify(severity, "{0}: {1}", Page.Title, message);
        }

        private string FormatAddress()
        {
            var address = Page.Configuration.Address;
            var httpApiService = CurrentDomain.ResolveService<HttpApiService>();
            address = address.Replace("{HTTP_API_PORT}", httpApiService.HttpApiPort.ToString());
            address = address.Replace(
                "{HTTP_API_SECRET}",
                httpApiService.ServerSecretKeys.GetKey(Page.Server));
            return address;
        }

        /// <summary>
        /// Copies a download's progress and size into its library item, and cancels the download
        /// when the item is removed from the library.
        /// </summary>
        private class DownloadRequestHandler
        {
            private IClientWebPageBrowserDownloadRequest _request;
            private readonly LibraryItem _libraryItem;

            public DownloadRequestHandler(IClientWebPageBrowserDownloadRequest request, LibraryItem libraryItem)
            {
                _request = request;
                _request.StateUpdated += OnRequestStateUpdated;
                _libraryItem = libraryItem;
                _libraryItem.Removing += OnLibraryRemoving;
            }

            private void OnRequestStateUpdated(object sender, EventArgs e)
            {
                // After completion _request is null, so late state updates are ignored.
                if (_request == null) return;
                _libraryItem.Completion = _request.Progress;
                _libraryItem.Size = _request.FileSize;

                if (!_request.IsCompleted)
                    return;

                // On completion the item status is reset and both subscriptions are dropped, which
                // ends the link between request and item.
                _libraryItem.Status = Quanelin.Export.ExportManagerItemStatus.None;
                _request.StateUpdated -= OnRequestStateUpdated;
                _libraryItem.Removing -= OnLibraryRemoving;
                _request = null;
            }

            /// <summary>
            /// Reached only while the request is live, because completion unsubscribes this handler
            /// before _request becomes null.
            /// </summary>
            private void OnLibraryRemoving(object sender, EventArgs e)
            {
                _request.Cancel();
            }
        }
    }
}
