// Stand-in for the handler interfaces of CefSharp (CefSharp.dll), which no package registry
// serves. The browser calls the handlers it is given through them; the stand-in browser renders no
// page, so it asks only the request handler, before each navigation.
namespace CefSharp
{
    public interface IRequestHandler
    {
        /// <summary>
        /// True cancels the navigation.
        /// </summary>
        bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect);
    }

    public interface IResourceRequestHandler
    {
    }

    public interface IJsDialogHandler
    {
    }

    public interface IContextMenuHandler
    {
    }

    public interface IDownloadHandler
    {
    }

    public interface IPermissionHandler
    {
    }

    public interface IDialogHandler
    {
    }

    public interface ILifeSpanHandler
    {
    }
}
