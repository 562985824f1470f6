// Stand-in for the browser, frame, request and settings interfaces of CefSharp (CefSharp.dll),
// which no package registry serves: only the members the application calls.
namespace CefSharp
{
    public interface IWebBrowser
    {
    }

    public interface IBrowser
    {
        IBrowserHost GetHost();
    }

    public interface IBrowserHost
    {
        void StartDownload(string url);
    }

    public interface IFrame
    {
    }

    public interface IRequestContext
    {
    }

    public interface IRequest
    {
        string Url { get; }
    }

    public interface IResponse
    {
        int StatusCode { get; }

        string StatusText { get; }
    }

    public interface IBrowserSettings
    {
        /// <summary>
        /// ARGB, drawn before the page paints.
        /// </summary>
        uint BackgroundColor { get; set; }
    }

    public interface IWindowInfo
    {
        int Width { get; }

        int Height { get; }
    }

    public interface ISslInfo
    {
    }

    public interface IContextMenuParams
    {
    }

    public interface IMenuModel
    {
    }

    public class DownloadItem
    {
        public int Id { get; set; }

        public string OriginalUrl { get; set; }

        public string SuggestedFileName { get; set; }

        /// <summary>
        /// -1 while the size is unknown.
        /// </summary>
        public int PercentComplete { get; set; }

        public long ReceivedBytes { get; set; }

        public bool IsComplete { get; set; }

        public bool IsCancelled { get; set; }
    }
}
