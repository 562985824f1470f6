/*
 * A Chromium-based WPF browser control that routes engine callbacks through nested handler classes
 * back to the control. There, host-supplied policy objects and flags are consulted to allow or
 * block navigation, popups, JavaScript dialogs, uploads, downloads, credentials and media
 * permissions. The engine calls these handlers on its own threads, so any decision that needs a
 * dependency property is marshalled to the UI dispatcher: Invoke when the engine needs an answer
 * back, BeginInvoke when it does not. Every refusal or failure is reported as text through
 * NotifyError to the bound ErrorTarget. Popups are new instances of the same control that copy the
 * opener's settings and are shown as modal dialogs, counted against AllowedPopupCount.
 */
namespace VELMERIX.Application.Views.Layouts.ViewPorts;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

using ConditionalAttribute = System.Diagnostics.ConditionalAttribute;
using MessageBox = VELMERIX.Controls.MessageBox;

using CefSharp;
using CefSharp.Handler;
using CefSharp.Wpf;
using CefSharp.Wpf.Experimental;
using Common;
using Common.Extensions;
using Controls;

using Domains;

using Ralsavel.Diagnostics;

using Microsoft.WindowsAPICodePack.Dialogs;

/// <summary>
/// Policy settings are dependency properties so the host can bind them. Some are pushed into
/// handler objects by change callbacks, because those handlers read them on engine threads where
/// dependency properties cannot be read; IsUploadAllowed and the handler-interface properties are
/// read through the dispatcher instead.
/// </summary>
public class ClientWebPageBrowser : ChromiumWebBrowser
{
    /// <summary>
    /// Typed as object but cast to IRequestContext in the change callback, so any other non-null
    /// value throws InvalidCastException there. Only the first value set while RequestContext is
    /// still null takes effect.
    /// </summary>
    public static readonly DependencyProperty RequestContextSourceProperty = DependencyProperty.Register("RequestContextSource", typeof(object),
        typeof(ClientWebPageBrowser), new PropertyMetadata(OnRequestContextSourceChanged));
    public static readonly DependencyProperty SourceTitleProperty = DependencyProperty.Register("SourceTitle", typeof(string),
        typeof(ClientWebPageBrowser));
    /// <summary>
    /// Default false. Each change is copied into _requestHandler, which reads it under a lock from
    /// engine threads.
    /// </summary>
    public static readonly DependencyProperty IgnoreCertificateErrorsProperty = DependencyProperty.Register("IgnoreCertificateErrors", typeof(bool),
        typeof(ClientWebPageBrowser), new FrameworkPropertyMetadata(false, OnIgnoreCertificateErrorsChanged));
    /// <summary>
    /// Default 0, which disables popups entirely. A positive value caps how many popups may be open
    /// at the same time.
    /// </summary>
    public static readonly DependencyProperty AllowedPopupCountProperty = DependencyProperty.Register("AllowedPopupCount", typeof(int),
        typeof(ClientWebPageBrowser), new PropertyMetadata(0, OnAllowedPopupCountChanged));
    /// <summary>
    /// Default false, so alert, confirm and prompt calls are all answered as cancelled without
    /// showing anything.
    /// </summary>
    public static readonly DependencyProperty IsPromptAllowedProperty = DependencyProperty.Register("IsPromptAllowed", typeof(bool),
        typeof(ClientWebPageBrowser), new PropertyMetadata(false, OnIsPromptAllowedChanged));
    /// <summary>
    /// Has no change callback. It is read directly when a drag arrives and when a file dialog is
    /// requested.
    /// </summary>
    public static readonly DependencyProperty IsUploadAllowedProperty = DependencyProperty.Register("IsUploadAllowed", typeof(bool),
        typeof(ClientWebPageBrowser), new PropertyMetadata(false));
    /// <summary>
    /// When null, Authorize returns false and every credential request is cancelled.
    /// </summary>
    public static readonly DependencyProperty AuthorizationProviderProperty = DependencyProperty.Register("AuthorizationProvider", typeof(IAuthorizationProvider),
        typeof(ClientWebPageBrowser), new FrameworkPropertyMetadata(null));
    /// <summary>
    /// When null, ValidateUrl treats every URL as allowed.
    /// </summary>
    public static readonly DependencyProperty UriHandlerProperty = DependencyProperty.Register("UriHandler", typeof(IClientWebPageBrowserUriHandler),
        typeof(ClientWebPageBrowser), new FrameworkPropertyMetadata(null));
    /// <summary>
    /// When null, NotifyError drops messages.
    /// </summary>
    public static readonly DependencyProperty ErrorTargetProperty = DependencyProperty.Register("ErrorTarget", typeof(IClientWebPageBrowserErrorTarget),
        typeof(ClientWebPageBrowser), new FrameworkPropertyMetadata(null));
    /// <summary>
    /// Host-facing download policy, separate from the engine-facing handler that the constructor
    /// stores in base.DownloadHandler. When it is null, OnDownloadRequested is never called, so
    /// Continue is never called and the download is cancelled.
    /// </summary>
    public static readonly DependencyProperty DownloadHandlerProperty = DependencyProperty.Register("DownloadHandler", typeof(IClientWebPageBrowserDownloadHandler),
        typeof(ClientWebPageBrowser));
    /// <summary>
    /// Host-facing permission policy, separate from base.PermissionHandler. When it is null, no
    /// media permissions are granted.
    /// </summary>
    public static readonly DependencyProperty PermissionHandlerProperty = DependencyProperty.Register("PermissionHandler", typeof(IClientWebPageBrowserPermissionHandler),
        typeof(ClientWebPageBrowser));

    /// <summary>
    /// Class-wide counter, incremented on each construction to give every control a sequence
    /// number.
    /// </summary>
    private static int Instance;

    private readonly int _instance;
    /// <summary>
    /// These handlers are kept in fields so that the property-changed callbacks can push new values
    /// into them.
    /// </summary>
    private readonly CustomRequestHandler _requestHandler;
    private readonly CustomLifeSpanHandler _lifeSpanHandler;
    private readonly CustomJsDialogHandler _jsDialogHandler;

    static ClientWebPageBrowser()
    {
        // Reuses the base control's default style key, so this subclass gets the
        // ChromiumWebBrowser template instead of a lookup for a style keyed to its own type.
        FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ClientWebPageBrowser), new FrameworkPropertyMetadata(typeof(ChromiumWebBrowser)));
    }

    public ClientWebPageBrowser()
    {
        _instance = Instance++;

        BrowserSettings.BackgroundColor = 0xFFFFFFFF;
        // Only DragEnter passes enter: true, so the upload-forbidden notice is raised once per
        // drag and not on every DragOver.
        PreviewDragEnter += (s, e) => OnPreviewDrag(s, e, enter: true);
        PreviewDragOver += (s, e) => OnPreviewDrag(s, e);

        // Created first because the request handler needs its DownloadResourceRequestHandler.
        var downloadHandler = new CustomDownloadHandler(this);
        // The chained assignment installs the handler on the engine and also keeps it in a field
        // for IgnoreCertificateErrors updates.
        RequestHandler = _requestHandler = new(this, downloadHandler.DownloadResourceRequestHandler);
        // Not assigned to a property here: the constructor of CustomLifeSpanHandler installs
        // itself as LifeSpanHandler through Subscribe.
        _lifeSpanHandler = new(this);
        JsDialogHandler = _jsDialogHandler = new(this);
        MenuHandler = new CustomContextMenuHandler();
        // base. is required because this class hides DownloadHandler and PermissionHandler with
        // host-facing properties of other types.
        base.DownloadHandler = downloadHandler;
        base.PermissionHandler = new CustomPermissionHandler(this);
        DialogHandler = new CustomDialogHandler(this);
    }

    public object RequestContextSource
    {
        get
        {
            return GetValue(RequestContextSourceProperty);
        }
        set
        {
            SetValue(RequestContextSourceProperty, value);
        }
    }

    public string SourceTitle
    {
        get
        {
            return (string)GetValue(SourceTitleProperty);
        }
        set
        {
            SetValue(SourceTitleProperty, value);
        }
    }

    public bool IgnoreCertificateErrors
    {
        get
        {
            return (bool)GetValue(IgnoreCertificateErrorsProperty);
        }
        set
        {
            SetValue(IgnoreCertificateErrorsProperty, value);
        }
    }

    public int AllowedPopupCount
    {
        get
        {
            return (int)GetValue(AllowedPopupCountProperty);
        }
        set
        {
            SetValue(AllowedPopupCountProperty, value);
        }
    }

    public bool IsPromptAllowed
    {
        get
        {
            return (bool)GetValue(IsPromptAllowedProperty);
        }
        set
        {
            SetValue(IsPromptAllowedProperty, value);
        }
    }

    public bool IsUploadAllowed
    {
        get
        {
            return (bool)GetValue(IsUploadAllowedProperty);
        }
        set
        {
            SetValue(IsUploadAllowedProperty, value);
        }
    }

    public IAuthorizationProvider AuthorizationProvider
    {
        get
        {
            return (IAuthorizationProvider)GetValue(AuthorizationProviderProperty);
        }
        set
        {
            SetValue(AuthorizationProviderProperty, value);
        }
    }

    public IClientWebPageBrowserUriHandler UriHandler
    {
        get
        {
            return (IClientWebPageBrowserUriHandler)GetValue(UriHandlerProperty);
        }
        set
        {
            SetValue(UriHandlerProperty, value);
        }
    }

    public IClientWebPageBrowserErrorTarget ErrorTarget
    {
        get
        {
            return (IClientWebPageBrowserErrorTarget)GetValue(ErrorTargetProperty);
        }
        set
        {
            SetValue(ErrorTargetProperty, value);
        }
    }

    public IClientWebPageBrowserDownloadHandler DownloadHandler
    {
        get
        {
            return (IClientWebPageBrowserDownloadHandler)GetValue(DownloadHandlerProperty);
        }
        set
        {
            SetValue(DownloadHandlerProperty, value);
        }
    }

    public IClientWebPageBrowserPermissionHandler PermissionHandler
    {
        get
        {
            return (IClientWebPageBrowserPermissionHandler)GetValue(PermissionHandlerProperty);
        }
        set
        {
            SetValue(PermissionHandlerProperty, value);
        }
    }

    /// <summary>
    /// Non-file drags are always marked handled, and file drags are marked handled when uploads are
    /// forbidden. Setting Handled stops normal routing of the drag event to later handlers, so only
    /// file drags with uploads allowed continue on.
    /// </summary>
    private void OnPreviewDrag(object sender, DragEventArgs e, bool enter = false)
    {
        if (!e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            e.Handled = true;
        }
        else if (!IsUploadAllowed)
        {
            if (enter)
            {
                OnUploadForbidden();
            }
            e.Handled = true;
        }
    }

    /// <summary>
    /// Callable from any thread. Off the UI thread it re-posts itself asynchronously, so the engine
    /// thread is not blocked, and ErrorTarget is then read on the dispatcher thread that owns the
    /// property.
    /// </summary>
    private void NotifyError(SeverityLevel severity, string message)
    {
        if (!Dispatcher.CheckAccess())
        {
            Dispatcher.BeginInvoke(() => NotifyError(severity, message));
            return;
        }
        ErrorTarget?.OnError(severity, message);
    }

    private void OnAllowedPopupCountChanged(DependencyPropertyChangedEventArgs e)
    {
        _lifeSpanHandler.AllowedPopupCount = (int)e.NewValue;
    }

    private static void OnAllowedPopupCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ClientWebPageBrowser)d).OnAllowedPopupCountChanged(e);
    }

    private void OnIsPromptAllowedChanged(DependencyPropertyChangedEventArgs e)
    {
       _jsDialogHandler.IsPromptAllowed = (bool)e.NewValue;
    }

    private static void OnIsPromptAllowedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ClientWebPageBrowser)d).OnIsPromptAllowedChanged(e);
    }

    /// <summary>
    /// The out values are preset to empty strings so they are defined when there is no provider. A
    /// null provider yields false, which leads the caller to cancel.
    /// </summary>
    private bool Authorize(string host, out string user, out string password)
    {
        user = string.Empty;
        password = string.Empty;
        return AuthorizationProvider?.Authorize(this, host, out user, out password) ?? false;
    }

    /// <summary>
    /// Runs the provider asynchronously on the UI thread. The using sits inside the lambda so the
    /// callback stays alive until Continue or Cancel has been called on it; a using around the
    /// BeginInvoke would dispose it before the lambda runs.
    /// </summary>
    private void OnAuthorizationRequested(string host, IAuthCallback callback)
    {
        Dispatcher.BeginInvoke(() =>
        {
            using (callback)
            {
                if (!Authorize(host, out string user, out string password))
                {
                    callback.Cancel();
                }
                else
                {
                    callback.Continue(user, password);
                }
            }
        });
    }

    /// <summary>
    /// Called from engine threads for navigations and popups. Any URL whose text begins with "data"
    /// passes without consulting UriHandler. Every other URL is parsed on the calling thread and
    /// then judged by a blocking Invoke on the UI thread.
    /// </summary>
    private bool ValidateUrl(string url)
    {
        if (url.StartsWith("data"))
        {
            return true;
        }
        Uri uri = new(url);
        bool result = false;
        // this method is called from the non-UI thread so double check access to the Address
        Dispatcher.Invoke(() =>
        {
            // Address is captured inside the dispatcher call so the blocked-domain message names
            // the page that was current when the decision was made.
            string sourceAddress = Address;
            result = UriHandler?.IsAllowed(uri) ?? true;
            if (!result)
            {
                Trace.Write("{0}: domain blocked {1}", sourceAddress, uri);
                // NotifyError runs synchronously here because this code is already on the UI
                // thread.
                NotifyError(SeverityLevel.Error, string.Format(Properties.Resources.STR_ClientWebPageBrowser_DomainBlocked, sourceAddress, uri));
            }
        });
        return result;
    }

    private void OnRequestContextSourceChanged(DependencyPropertyChangedEventArgs e)
    {
        // Later changes are ignored once a request context is present, including contexts the base
        // control may already have.
        if (RequestContext != null)
        {
            // setting the source is allowed only once
            return;
        }
        RequestContext = (IRequestContext)e.NewValue;
    }

    private static void OnRequestContextSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ClientWebPageBrowser)d).OnRequestContextSourceChanged(e);
    }

    private void OnIgnoreCertificateErrorsChanged(DependencyPropertyChangedEventArgs e)
    {
        _requestHandler.IgnoreCertificateErrors = (bool)e.NewValue;
    }

    private static void OnIgnoreCertificateErrorsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ClientWebPageBrowser)d).OnIgnoreCertificateErrorsChanged(e);
    }

    /// <summary>
    /// Both outcomes are reported with the same message. Ignored errors get SeverityLevel.Error and
    /// refused ones get SeverityLevel.Important.
    /// </summary>
    private void OnCertificateError(bool ignore, string url, CefErrorCode errorCode)
    {
        NotifyError(
            ignore ? SeverityLevel.Error : SeverityLevel.Important,
            string.Format(Properties.Resources.STR_ClientWebPageBrowser_InvalidCertificate, url));
    }

    private string GetPopupBlockedMessage(string url, PopupBlockedReason reason)
    {
        // Each reason maps to its own resource format string. Any value outside the enum throws
        // ArgumentOutOfRangeException.
        return reason switch
        {
            PopupBlockedReason.PopupsDisabled =>
                string.Format(
                    Properties.Resources.STR_ClientWebPageBrowser_PopupBlocked,
                    url),
            PopupBlockedReason.MaximumNumberReached =>
                string.Format(
                    Properties.Resources.STR_ClientWebPageBrowser_PopupBlockedMaximumNumberReached,
                    url),
            _ => throw new ArgumentOutOfRangeException(nameof(reason))
        };
    }

    private void OnPopupBlocked(string url, PopupBlockedReason reason)
    {
        NotifyError(SeverityLevel.Error,
            GetPopupBlockedMessage(url, reason));
    }

    private void OnDownloadFailed(string url, int statusCode, string statusText)
    {
        // A non-empty status text is wrapped in parentheses before formatting. For example, 404
        // with "Not Found" passes "(Not Found)" as the third argument, while a null or empty text
        // passes an empty string.
        string message = string.Format(
            Properties.Resources.STR_ClientWebPageBrowser_DownloadFailed,
            url, statusCode, string.IsNullOrEmpty(statusText) ? string.Empty : string.Format($"({statusText})"));
        NotifyError(SeverityLevel.Important, message);
    }

    private void OnUploadForbidden()
    {
        NotifyError(SeverityLevel.Important, Properties.Resources.STR_ClientWebPage_UploadForbidden);
    }

    private enum PopupBlockedReason
    {
        PopupsDisabled,
        MaximumNumberReached
    }

    /// <summary>
    /// Engine request hooks: credential prompts, navigation filtering, certificate errors, and
    /// attaching the status-watching handler to download requests.
    /// </summary>
    private class CustomRequestHandler : RequestHandler
    {
        private readonly ClientWebPageBrowser _browser;
        private readonly IResourceRequestHandler _downloadResourceRequestHandler;
        private bool _ignoreCertificateErrors;
        // Cef uses it's own threads to callback the methods
        private readonly object _syncRoot = new();
        /// <summary>
        /// Navigations whose path ends in one of these extensions are turned into downloads instead
        /// of being displayed. The extension is lowercased before lookup, so ".JPG" also matches.
        /// </summary>
        private static readonly HashSet<string> ForceDownloadExtensions = new()
        {
            ".jpg", ".jpeg", ".mp4",
        };

        public CustomRequestHandler(ClientWebPageBrowser browser, IResourceRequestHandler downloadResourceRequestHandler)
        {
            _browser = browser;
            _downloadResourceRequestHandler = downloadResourceRequestHandler;
        }

        public bool IgnoreCertificateErrors
        {
            get
            {
                lock (_syncRoot)
                {
                    return _ignoreCertificateErrors;
                }
            }
            set
            {
                lock (_syncRoot)
                {
                    _ignoreCertificateErrors = value;
                }
            }
        }

        /// <summary>
        /// Returning true tells the engine the request will be answered later through the callback,
        /// which OnAuthorizationRequested does on the UI thread.
        /// </summary>
        protected override bool GetAuthCredentials(IWebBrowser chromiumWebBrowser, IBrowser browser, string originUrl, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback)
        {
            _browser.OnAuthorizationRequested(host, callback);
            return true;
        }

        /// <summary>
        /// Returning true cancels the navigation. This happens for a blocked URL, or when
        /// ProcessForcedDownload has already started a download in its place.
        /// </summary>
        protected override bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect)
        {
            if (!_browser.ValidateUrl(request.Url))
            {
                return true;
            }

            if (ProcessForcedDownload(browser, request))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The flag is read once so the notification and the decision agree even if the property
        /// changes concurrently. When errors are ignored, the callback continues and true is
        /// returned. Otherwise false is returned without calling the callback, and the engine
        /// rejects the certificate. The callback is disposed on both paths.
        /// </summary>
        protected override bool OnCertificateError(IWebBrowser chromiumWebBrowser, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback)
        {
            using (callback)
            {
                bool ignoreErrors = IgnoreCertificateErrors;
                _browser.OnCertificateError(ignoreErrors, requestUrl, errorCode);
                if (ignoreErrors)
                {
                    callback.Continue(true);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only requests flagged as downloads get the handler that reports non-2xx responses. Null
        /// leaves every other request to default handling.
        /// </summary>
        protected override IResourceRequestHandler? GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling)
        {
            if (isDownload)
            {
                return _downloadResourceRequestHandler;
            }
            return null;
        }

        private bool ProcessForcedDownload(IBrowser browser, IRequest request)
        {
            Uri requestUri = new(request.Url);
            string fileName = Path.GetExtension(requestUri.AbsolutePath).ToLower();
            if (!ForceDownloadExtensions.Contains(fileName))
            {
                return false;
            }
            browser.GetHost().StartDownload(request.Url);
            return true;
        }
    }

    /// <summary>
    /// Decides, creates, shows and closes popups. _popupShown is incremented when a popup is
    /// allowed and decremented when its window closes, so AllowedPopupCount limits popups open at
    /// once rather than the total ever opened.
    /// </summary>
    private class CustomLifeSpanHandler
    {
        private static int Instance;

        private readonly ClientWebPageBrowser _browser;
        private readonly int _instantce = Instance++;
        /// <summary>
        /// Guards _popupShown, which is incremented on an engine thread and decremented on the
        /// popup window's UI thread.
        /// </summary>
        private object _syncRoot = new();
        private int _popupShown;

        public CustomLifeSpanHandler(ClientWebPageBrowser browser)
        {
            _browser = browser;
            Subscribe(_browser);
        }

        public int AllowedPopupCount { get; set; }

        /// <summary>
        /// Registers the popup factory and the callbacks for deciding, hosting, showing and
        /// closing. The casts to ClientWebPageBrowser hold because CreatePopupBrowser is the
        /// factory for every popup control.
        /// </summary>
        private void Subscribe(ClientWebPageBrowser browser)
        {
            browser.LifeSpanHandler = CefSharp.Wpf.Experimental.LifeSpanHandler.Create(CreatePopupBrowser)
                .OnBeforePopupCreated(OnBeforeCreated)
                .OnPopupCreated((ctrl, targetUrl, targetFrameName, windowInfo) => CreateDialog((ClientWebPageBrowser)ctrl, windowInfo))
                .OnPopupBrowserCreated((ctrl, a) => ShowDialog((ClientWebPageBrowser)ctrl))
                .OnPopupDestroyed(OnPopupDestroyed)
                .Build();
        }

        /// <summary>
        /// The popup copies the opener's policies and handlers. AllowedPopupCount is not copied and
        /// stays at its default of 0, so a popup opened from a popup is blocked as PopupsDisabled.
        /// The opener's SourceTitle becomes the popup's Title, while its own SourceTitle stays
        /// unset.
        /// </summary>
        private ClientWebPageBrowser CreatePopupBrowser()
        {
            return new ClientWebPageBrowser()
            {
                RequestContextSource = _browser.RequestContextSource,
                Title = _browser.SourceTitle,
                IgnoreCertificateErrors = _browser.IgnoreCertificateErrors,
                IsPromptAllowed = _browser.IsPromptAllowed,
                IsUploadAllowed = _browser.IsUploadAllowed,
                AuthorizationProvider = _browser.AuthorizationProvider,
                UriHandler = _browser.UriHandler,
                ErrorTarget = _browser.ErrorTarget,
                DownloadHandler = _browser.DownloadHandler,
                PermissionHandler = _browser.PermissionHandler
            };
        }

        /// <summary>
        /// Checks run in order: URL policy, then popups disabled, then the open-popup limit. For
        /// example, with AllowedPopupCount 2 and two popups open, _popupShown is 2, so a third is
        /// blocked as MaximumNumberReached. After one closes, the count is 1 and the next popup is
        /// allowed.
        /// </summary>
        private PopupCreation OnBeforeCreated(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IBrowserSettings browserSettings)
        {
            if (!_browser.ValidateUrl(targetUrl))
            {
                return PopupCreation.Cancel;
            }
            // This check happens outside the lock, so a count of 0 always reports PopupsDisabled
            // whatever the counter holds.
            if (AllowedPopupCount == 0)
            {
                _browser.OnPopupBlocked(targetUrl, PopupBlockedReason.PopupsDisabled);
                return PopupCreation.Cancel;
            }
            lock (_syncRoot)
            {
                if (_popupShown >= AllowedPopupCount)
                {
                    _browser.OnPopupBlocked(targetUrl, PopupBlockedReason.MaximumNumberReached);
                    return PopupCreation.Cancel;
                }
                _popupShown++;
            }
            return PopupCreation.Continue;
        }

        /// <summary>
        /// Wraps the popup browser in a dialog titled with the opener's SourceTitle and passes the
        /// opener to it. ShowDialog later requires that this put the popup browser inside a Window.
        /// </summary>
        private void CreateDialog(ClientWebPageBrowser targetBrowser, IWindowInfo windowInfo)
        {
            ClientWebPageDialog dialog = new(targetBrowser, windowInfo)
            {
                Title = _browser.SourceTitle,
            };
            dialog.CreateDialog(_browser);
        }

        /// <summary>
        /// Called on an engine thread. The modal ShowDialog is posted to the popup's dispatcher and
        /// does not return until the window closes, so the engine thread instead waits for the
        /// window's Loaded event, up to 10 seconds, before continuing.
        /// </summary>
        private void ShowDialog(ClientWebPageBrowser targetBrowser)
        {
            // Releases the popup's slot in the count when its window closes, however it is closed.
            EventHandler closeHandler = (sender, e) =>
            {
                lock (_syncRoot)
                {
                    _popupShown--;
                }
            };

            using (var waitHandle = new ManualResetEvent(initialState: false))
            {
                targetBrowser.Dispatcher.BeginInvoke(() =>
                {
                    RoutedEventHandler loadedHandler = (sender, e) =>
                    {
                        // After the 10-second timeout the using block has already disposed the
                        // wait handle, so a late Loaded event makes Set throw
                        // ObjectDisposedException, which is swallowed here.
                        try
                        {
                            waitHandle.Set();
                        }
                        catch (ObjectDisposedException)
                        {
                            // The CEF thread has already stopped waiting after its timeout.
                        }
                    };
                    // Throws when the popup browser has not been placed in a window by
                    // CreateDialog.
                    var window = Window.GetWindow(targetBrowser) ?? throw new InvalidOperationException();
                    window.Loaded += loadedHandler;
                    window.Closed += closeHandler;
                    window.ShowDialog();
                });
                waitHandle.WaitOne(10000);
            }
        }

        /// <summary>
        /// When the engine destroys a popup that is still alive, its hosting window is closed,
        /// which also runs the close handler that decrements the count.
        /// </summary>
        private void OnPopupDestroyed(ChromiumWebBrowser control, IBrowser browser)
        {
            if (control.IsDisposed)
            {
                return;
            }
            var window = Window.GetWindow(control);
            window.Close();
        }
    }

    /// <summary>
    /// Handles alert, confirm and prompt either by refusing them outright or by showing the
    /// application's message box asynchronously and answering the callback afterwards.
    /// </summary>
    private class CustomJsDialogHandler : JsDialogHandler
    {
        private readonly ClientWebPageBrowser _browser;

        public CustomJsDialogHandler(ClientWebPageBrowser browser)
        {
            _browser = browser;
        }

        public bool IsPromptAllowed { get; set; }

        protected override bool OnJSDialog(IWebBrowser chromiumWebBrowser, IBrowser browser, string originUrl, CefJsDialogType dialogType, string messageText, string defaultPromptText, IJsDialogCallback callback, ref bool suppressMessage)
        {
            // When dialogs are not allowed, every type is answered at once with false and reported
            // as handled, so the page sees a cancelled dialog.
            if (!IsPromptAllowed)
            {
                callback.Continue(false);
                return true;
            }
            // Returning true below while this runs later tells the engine the answer will come
            // through the callback. A dialog type not matched by the switch is answered with true
            // and empty input.
            Domains.CurrentDomain.Dispatcher.BeginInvoke(() =>
            {
                bool ok = true;
                string userInput = string.Empty;
                string title = _browser.SourceTitle;
                switch (dialogType)
                {
                    case CefJsDialogType.Alert:
                        ok = MessageBox.Show(_browser, messageText, title, MessageBoxButton.OK) == MessageBoxResult.OK;
                        break;
                    case CefJsDialogType.Confirm:
                        ok = MessageBox.Show(_browser, messageText, title, MessageBoxButton.OKCancel) == MessageBoxResult.OK;
                        break;
                    case CefJsDialogType.Prompt:
                        // Only the prompt overload returns the typed text through userInput; the
                        // other types send an empty string.
                        ok = MessageBox.Show(_browser, messageText, title, MessageBoxButton.OKCancel, out userInput) == MessageBoxResult.OK;
                        break;
                }
                callback.Continue(ok, userInput);
            });
            return true;
        }
    }

    private class CustomContextMenuHandler : ContextMenuHandler
    {
        /// <summary>
        /// Every context menu is cancelled and reported as handled, so pages never show one.
        /// </summary>
        protected override bool RunContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
        {
            using (callback)
            {
                callback.Cancel();
            }
            return true;
        }
    }

    /// <summary>
    /// An immutable snapshot of a download's progress, created on an engine thread and handed to
    /// the UI thread whole.
    /// </summary>
    private class DownloadRequestState
    {
        public DownloadRequestState()
        {

        }

        public DownloadRequestState(DownloadItem item)
        {
            // A negative percentage is clamped to 0 before scaling. For example, 45 becomes 0.45
            // and -1 becomes 0.
            Progress = Math.Max(item.PercentComplete, 0) / 100.0;
            // A cancelled download also counts as completed.
            IsCompleted = item.IsComplete || item.IsCancelled;
            // Clamping before the cast keeps a negative byte count from wrapping to a huge
            // unsigned value.
            FileSize = (ulong)Math.Max(item.ReceivedBytes, 0);
        }

        public double Progress { get; }

        public bool IsCompleted { get; }

        public ulong FileSize { get; }
    }

    /// <summary>
    /// The object the host receives in OnDownloadRequested. The host must call Continue(path)
    /// during that call for the download to proceed; otherwise OnBeforeDownload cancels it.
    /// </summary>
    private class DownloadRequest : IClientWebPageBrowserDownloadRequest
    {
        /// <summary>
        /// Volatile because Cancel may be called from the UI thread while OnDownloadUpdated reads
        /// the flag on an engine thread.
        /// </summary>
        private volatile bool _isCancelRequested;
        private DownloadRequestState _state = new();

        public event EventHandler? StateUpdated;

        /// <summary>
        /// Marked non-null with null! because OnBeforeDownload sets it before the host sees the
        /// request.
        /// </summary>
        public string SuggestedName { get; internal set; } = null!;

        public string DestinationPath { get; set; } = null!;

        public double Progress => State.Progress;

        public bool IsCompleted => State.IsCompleted;

        public ulong FileSize => State.FileSize;

        public void Continue(string path)
        {
            DestinationPath = path;
            IsContinueRequested = true;
        }

        public void Cancel()
        {
            IsCancelRequested = true;
        }

        internal bool IsContinueRequested { get; private set; }

        internal bool IsCancelRequested
        {
            get => _isCancelRequested;
            private set => _isCancelRequested = value;
        }

        /// <summary>
        /// State is replaced only through the dispatcher, so StateUpdated is raised on the UI
        /// thread.
        /// </summary>
        internal DownloadRequestState State
        {
            get => _state;
            set
            {
                _state = value;
                StateUpdated?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    private class RequestFailedEventArgs : EventArgs
    {
        public string Url { get; set; } = null!;

        public int StatusCode { get; set; }

        public string StatusText { get; set; } = null!;
    }

    /// <summary>
    /// Attached only to download requests. Any status outside 200 to 299, including 1xx and 3xx
    /// codes, raises RequestFailed. Returning false leaves the response itself unchanged.
    /// </summary>
    private class DownloadResourceRequestHandler : ResourceRequestHandler
    {
        public event EventHandler<RequestFailedEventArgs>? RequestFailed;

        protected override bool OnResourceResponse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            if (response.StatusCode is < 200 or >= 300)
            {
                RequestFailedEventArgs e = new()
                {
                    Url = request.Url,
                    StatusCode = response.StatusCode,
                    StatusText = response.StatusText,
                };
                RequestFailed?.Invoke(this, e);
            }
            return false;
        }
    }

    /// <summary>
    /// Keeps one DownloadRequest per engine download id, plus the last failed response seen by
    /// DownloadResourceRequestHandler. OnBeforeDownload expects the entry for its id to exist
    /// already, created by an earlier OnDownloadUpdated call; without one it reports the stored
    /// failure.
    /// </summary>
    private class CustomDownloadHandler : DownloadHandler
    {
        private readonly ClientWebPageBrowser _browser;
        private readonly Dispatcher _dispatcher;
        private readonly Dictionary<int, DownloadRequest> _downloadRequests = new();
        /// <summary>
        /// Set by OnRequestFailed and cleared when OnBeforeDownload reports it. OnDownloadUpdated
        /// asserts that it is null.
        /// </summary>
        private RequestFailedEventArgs? _requestFailedEventArgs;
        private Thread? _thread;

        public CustomDownloadHandler(ClientWebPageBrowser browser)
        {
            _browser = browser;
            _dispatcher = browser.Dispatcher;

            DownloadResourceRequestHandler = new();
            DownloadResourceRequestHandler.RequestFailed += OnRequestFailed;
        }

        public DownloadResourceRequestHandler DownloadResourceRequestHandler { get; }

        /// <summary>
        /// Asks the host synchronously at Input priority, blocking the engine thread until
        /// OnDownloadRequested returns. The save dialog is suppressed because the host supplies the
        /// path through Continue.
        /// </summary>
        protected override void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
        {
            DownloadRequest? request = _downloadRequests.TryGetOrNull(downloadItem.Id);
            if (request == null)
            {
                if (_requestFailedEventArgs != null)
                {
                    // The stored failure is expected to belong to this download's original URL.
                    Trace.Assert(_requestFailedEventArgs.Url == downloadItem.OriginalUrl);
                    _browser.OnDownloadFailed(_requestFailedEventArgs.Url, _requestFailedEventArgs.StatusCode, _requestFailedEventArgs.StatusText);
                    _requestFailedEventArgs = null;
                }
                else
                {
                    Trace.Assert(false);
                }
                return;
            }
            request.SuggestedName = downloadItem.SuggestedFileName;
            _dispatcher.Invoke(() => _browser.DownloadHandler?.OnDownloadRequested(_browser, request), DispatcherPriority.Input);
            if (request.IsContinueRequested)
            {
                callback.Continue(request.DestinationPath, showDialog: false);
            }
            else
            {
                // The download is only marked cancelled here. The actual callback.Cancel happens
                // on the next OnDownloadUpdated for this id.
                request.Cancel();
            }
        }

        /// <summary>
        /// The first update for an id creates an empty placeholder. Later updates forward a
        /// progress snapshot if the host continued, and cancel through the callback if cancellation
        /// was requested.
        /// </summary>
        protected override void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
        {
            Trace.Assert(_requestFailedEventArgs == null);
            DownloadRequest? request = _downloadRequests.TryGetOrNull(downloadItem.Id);
            if (request == null)
            {
                _downloadRequests[downloadItem.Id] = new DownloadRequest();
            }
            else
            {
                if (request.IsContinueRequested)
                {
                    DownloadRequestState state = new(downloadItem);
                    // The snapshot is built on the engine thread and posted at Background
                    // priority, so progress updates never block the engine.
                    _dispatcher.BeginInvoke(DispatcherPriority.Background, () => request.State = state);
                }
                if (request.IsCancelRequested)
                {
                    callback.Cancel();
                }
            }
            if (downloadItem.IsComplete || downloadItem.IsCancelled)
            {
                // Entries are dropped once finished or cancelled, so ids do not accumulate in the
                // dictionary.
                _downloadRequests.Remove(downloadItem.Id);
            }
        }

        private void OnRequestFailed(object? sender, RequestFailedEventArgs e)
        {
            _requestFailedEventArgs = e;
        }

        /// <summary>
        /// Conditional removes calls to this method from builds without DEBUG defined. It records
        /// the first calling thread.
        /// </summary>
        [Conditional("DEBUG")]
        private void EnsureSameThread()
        {
            _thread ??= Thread.CurrentThread;
        }
    }

    private class CustomPermissionHandler : PermissionHandler
    {
        private readonly ClientWebPageBrowser _browser;
        private readonly Dispatcher _dispatcher;

        public CustomPermissionHandler(ClientWebPageBrowser browser)
        {
            _browser = browser;
            _dispatcher = browser.Dispatcher;
        }

        /// <summary>
        /// Blocks the engine thread while the host policy on the UI thread chooses which of the
        /// requested permissions to grant. A null policy grants none (0). The callback is answered
        /// and disposed before true is returned.
        /// </summary>
        protected override bool OnRequestMediaAccessPermission(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string requestingOrigin,
            MediaAccessPermissionType requestedPermissions, IMediaAccessCallback callback)
        {
            using (callback)
            {
                MediaAccessPermissionType allowed = 0;
                _dispatcher.Invoke(() =>
                {
                    allowed = _browser.PermissionHandler?.GetAllowedPermissions(requestedPermissions) ?? 0;
                });
                callback.Continue(allowed);
            }
            return true;
        }
    }

    private class CustomDialogHandler : DialogHandler
    {
        private readonly ClientWebPageBrowser _browser;
        private readonly Dispatcher _dispatcher;

        public CustomDialogHandler(ClientWebPageBrowser browser)
        {
            _browser = browser;
            _dispatcher = browser.Dispatcher;
        }

        /// <summary>
        /// The dialog runs synchronously on the UI thread. ShowDialog returns null for every
        /// refusal, so those cases reach callback.Cancel, and only a confirmed selection is passed
        /// on.
        /// </summary>
        protected override bool OnFileDialog(IWebBrowser chromiumWebBrowser, IBrowser browser, CefFileDialogMode mode, string title, string defaultFilePath, List<string> acceptFilters, IFileDialogCallback callback)
        {
            using (callback)
            {
                List<string>? files = null;
                _dispatcher.Invoke(() => files = ShowDialog(mode, title, acceptFilters));
                if (files.IsNullOrEmpty())
                {
                    callback.Cancel();
                }
                else
                {
                    callback.Continue(files);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns null when uploads are forbidden (also raising the notice), for save mode (no
        /// save dialog is offered), or when the user does not confirm. Otherwise it shows a folder
        /// picker, a multi-select picker or a single-file picker, depending on the mode.
        /// </summary>
        private List<string>? ShowDialog(CefFileDialogMode mode, string title, List<string> acceptFilters)
        {
            if (!_browser.IsUploadAllowed)
            {
                _browser.OnUploadForbidden();
                return null;
            }
            if (mode == CefFileDialogMode.Save)
            {
                return null;
            }
            using var dialog = new CommonOpenFileDialog(title);
            dialog.IsFolderPicker = mode == CefFileDialogMode.OpenFolder;
            dialog.Multiselect = mode == CefFileDialogMode.OpenMultiple;
            // With accept filters, one filter is added under a resource label, built by
            // ElementsToString from the accept filters and a comma separator. With none, no filter
            // is added.
            if (acceptFilters.Count > 0)
            {
                var filter = new CommonFileDialogFilter(Properties.Resources.STR_ClientWebPageBrowser_CustomisedFiles, acceptFilters.ElementsToString(","));
                dialog.Filters.Add(filter);
            }
            // The wrapper supplies the browser's window handle so the dialog is owned by the
            // application window.
            var result = dialog.ShowDialog(new Win32WindowWrapper(_browser).Handle);
            if (result != CommonFileDialogResult.Ok)
            {
                return null;
            }
            return dialog.FileNames.ToList();
        }
    }
}
