/*
 * View model for a viewport that shows a client web page. It is the browser's properties target
 * and its URI, error, download, permission and authorization handler, forwarding each call to a
 * ClientWebPageHandler it owns. The handler writes the page configuration into this object's
 * properties. Address changes go into the handler's history. Removal of the page swaps the
 * viewport to a pending view model.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using CefSharp;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.VideoWalls;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class ClientWebPageViewModel : ViewPortViewModel, IViewPortResourceAware, IViewPortUserButtonsAware,
        IAuthorizationProvider,
        IClientWebPageBrowserUriHandler, IClientWebPageBrowserErrorTarget, IClientWebPageBrowserDownloadHandler,
        IClientWebPageBrowserPermissionHandler, IClientWebPageBrowserProperties
    {
        private bool _disposed;
        private string _address;
        private int _allowedPopupCount;
        private bool _isPromptAllowed;
        private bool _isUploadAllowed;
        private bool _ignoreCertificateErrors;
        private readonly UserButtons _userButtons;
        private readonly ClientWebPageHandler _clientWebPageHandler;

        public ClientWebPageViewModel(ViewPortContainerViewModel container, ClientWebPage page)
            : base(container)
        {
            IsEmpty = false;
            // The field must be assigned before Initialize, because Initialize sets Address and
            // the Address setter calls back into _clientWebPageHandler.
            _clientWebPageHandler = new ClientWebPageHandler(page, this);
            _clientWebPageHandler.Initialize();
            // Page is read through the handler, so this subscription has to follow the handler's
            // creation.
            Page.Removed += OnPageRemoved;
            SetTitleSource<ClientWebPage, string>(Page, x => x.Title);
            _userButtons = new UserButtons(page);
        }

        public ClientWebPage Page => _clientWebPageHandler.Page;

        public Resource Resource => Page;

        public string Address
        {
            get => _address;
            set
            {
                // History grows only when the value actually changes, so setting the same address
                // again adds nothing.
                if (!SetProperty(ref _address, value))
                    return;
                _clientWebPageHandler.AddHistory(_address);
            }
        }

        public int AllowedPopupCount
        {
            get => _allowedPopupCount;
            set => SetProperty(ref _allowedPopupCount, value);
        }

        public bool IsPromptAllowed
        {
            get => _isPromptAllowed;
            set => SetProperty(ref _isPromptAllowed, value);
        }

        public bool IsUploadAllowed
        {
            get => _isUploadAllowed;
            set => SetProperty(ref _isUploadAllowed, value);
        }

        public bool IgnoreCertificateErrors
        {
            get => _ignoreCertificateErrors;
            set => SetProperty(ref _ignoreCertificateErrors, value);
        }

        /// <summary>
        /// Write-only; ClientWebPageView sets it to the browser's reload command, and it is routed
        /// to the reload overlay.
        /// </summary>
        public ICommand ReloadCommand
        {
            set => _clientWebPageHandler.ReloadCommand = value;
        }

        public IUserButtons GetUserButtons()
        {
            return _userButtons;
        }

        bool IAuthorizationProvider.Authorize(object owner, string host, out string user, out string password)
        {
            // The viewport title becomes the title of the credentials dialog.
            return _clientWebPageHandler.Authorize(owner, Title, host, out user, out password);
        }

        private IEnumerable<ClientWebPage> GetAllowedDomainPages()
        {
            return _clientWebPageHandler.GetAllowedDomainPages();
        }

        private IEnumerable<string> GetAllowedDomains()
        {
            return _clientWebPageHandler.GetAllowedDomains();
        }

        bool IClientWebPageBrowserUriHandler.IsAllowed(Uri uri)
        {
            return _clientWebPageHandler.IsAllowedUri(uri);
        }

        void IClientWebPageBrowserErrorTarget.OnError(Common.SeverityLevel severity, string message)
        {
            _clientWebPageHandler.OnError(severity, message);
        }

        public void OnDownloadRequested(object sender, IClientWebPageBrowserDownloadRequest request)
        {
            _clientWebPageHandler.OnDownloadRequested(sender, request);
        }

        public MediaAccessPermissionType GetAllowedPermissions(MediaAccessPermissionType requested)
        {
            return _clientWebPageHandler.GetAllowedPermissions(requested);
        }

        protected override void Dispose(bool disposing)
        {
            // _disposed keeps the unsubscription and handler disposal from running twice; it is
            // set even when disposing is false.
            if (disposing && !_disposed)
            {
                Page.Removed -= OnPageRemoved;
                _clientWebPageHandler.Dispose();
            }
            base.Dispose(disposing);
            _disposed = true;
        }

        protected override void OnGetOverlays(OverlayVisibilityController controller, Overlays overlays)
        {
            base.OnGetOverlays(controller, overlays);
            overlays.Top.Add(new UserButtonsViewModel(_userButtons));
            // Adds the handler's navigate back, navigate forward and refresh commands to the right
            // overlay set.
            overlays.Right.AddRange(_clientWebPageHandler.WebBrowserCommands);
        }

        /// <summary>
        /// Replaces this viewport with a PendingViewModel for the same page, carrying this view
        /// model's persistent data; does nothing once disposed.
        /// </summary>
        private void OnPageRemoved(object sender, EventArgs e)
        {
            if (_disposed) return;

            var resourceService = VELMERIX.Application.Domains.CurrentDomain.ResolveService<ResourcesService>();
            var pending = new PendingViewModel(resourceService, Container, new ViewPortData(Page));

            pending.SetPersistentData(this);

            Container.ViewModel = pending;
        }
    }
}
