// Stand-in for the browser, frame and request objects that CefSharp (CefSharp.Core.dll) hands to the
// handlers, which no package registry serves. The stand-in browser loads nothing, so it downloads
// nothing either.
namespace CefSharp.Wpf
{
    internal class PageHost : IBrowser, IBrowserHost, IFrame
    {
        public IBrowserHost GetHost()
        {
            return this;
        }

        public void StartDownload(string url)
        {
        }
    }

    internal class Request : IRequest
    {
        public Request(string url)
        {
            Url = url;
        }

        public string Url { get; }
    }

    internal class BrowserSettings : IBrowserSettings
    {
        public uint BackgroundColor { get; set; }
    }
}
