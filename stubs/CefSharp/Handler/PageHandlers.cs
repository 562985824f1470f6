// Stand-in for the handler bases CefSharp.Handler.JsDialogHandler, ContextMenuHandler,
// DownloadHandler, PermissionHandler and DialogHandler (CefSharp.dll), which no package registry
// serves: bases whose protected methods a subclass overrides. Returning false leaves the event to
// the browser's default handling.
using System.Collections.Generic;

namespace CefSharp.Handler
{
    public class JsDialogHandler : IJsDialogHandler
    {
        protected virtual bool OnJSDialog(IWebBrowser chromiumWebBrowser, IBrowser browser, string originUrl, CefJsDialogType dialogType, string messageText, string defaultPromptText, IJsDialogCallback callback, ref bool suppressMessage)
        {
            return false;
        }
    }

    public class ContextMenuHandler : IContextMenuHandler
    {
        protected virtual bool RunContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
        {
            return false;
        }
    }

    public class DownloadHandler : IDownloadHandler
    {
        /// <summary>
        /// Not calling callback.Continue leaves the download unstarted.
        /// </summary>
        protected virtual void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
        {
        }

        protected virtual void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
        {
        }
    }

    public class PermissionHandler : IPermissionHandler
    {
        protected virtual bool OnRequestMediaAccessPermission(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string requestingOrigin, MediaAccessPermissionType requestedPermissions, IMediaAccessCallback callback)
        {
            return false;
        }
    }

    public class DialogHandler : IDialogHandler
    {
        protected virtual bool OnFileDialog(IWebBrowser chromiumWebBrowser, IBrowser browser, CefFileDialogMode mode, string title, string defaultFilePath, List<string> acceptFilters, IFileDialogCallback callback)
        {
            return false;
        }
    }
}
