// Stand-in for CefSharp.Wpf.Experimental.LifeSpanHandler and its builder (CefSharp.Wpf.dll), which
// no package registry serves. It keeps the popup delegates the application gives it; the stand-in
// browser loads no page, so no page opens a popup and they are not called.
using System;

namespace CefSharp.Wpf.Experimental
{
    public delegate PopupCreation OnBeforePopupCreatedDelegate(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName,
        WindowOpenDisposition targetDisposition, bool userGesture, IBrowserSettings browserSettings);

    public delegate void OnPopupCreatedDelegate(ChromiumWebBrowser control, string targetUrl, string targetFrameName, IWindowInfo windowInfo);

    public delegate void OnPopupBrowserCreatedDelegate(ChromiumWebBrowser control, IBrowser browser);

    public delegate void OnPopupDestroyedDelegate(ChromiumWebBrowser control, IBrowser browser);

    /// <summary>
    /// Unlike CefSharp's class, which implements ILifeSpanHandler's popup callbacks and passes them
    /// on to these delegates, this stub has no such members, so nothing ever reads the stored
    /// delegates.
    /// </summary>
    public class LifeSpanHandler : ILifeSpanHandler
    {
        internal Func<ChromiumWebBrowser> CreatePopupBrowser;
        internal OnBeforePopupCreatedDelegate BeforePopupCreated;
        internal OnPopupCreatedDelegate PopupCreated;
        internal OnPopupBrowserCreatedDelegate PopupBrowserCreated;
        internal OnPopupDestroyedDelegate PopupDestroyed;

        public static LifeSpanHandlerBuilder Create(Func<ChromiumWebBrowser> chromiumWebBrowserCreatedDelegate)
        {
            return new LifeSpanHandlerBuilder(new LifeSpanHandler { CreatePopupBrowser = chromiumWebBrowserCreatedDelegate });
        }
    }

    public class LifeSpanHandlerBuilder
    {
        private readonly LifeSpanHandler _handler;

        internal LifeSpanHandlerBuilder(LifeSpanHandler handler)
        {
            _handler = handler;
        }

        public LifeSpanHandlerBuilder OnBeforePopupCreated(OnBeforePopupCreatedDelegate onBeforePopupCreated)
        {
            _handler.BeforePopupCreated = onBeforePopupCreated;
            return this;
        }

        public LifeSpanHandlerBuilder OnPopupCreated(OnPopupCreatedDelegate onPopupCreated)
        {
            _handler.PopupCreated = onPopupCreated;
            return this;
        }

        public LifeSpanHandlerBuilder OnPopupBrowserCreated(OnPopupBrowserCreatedDelegate onPopupBrowserCreated)
        {
            _handler.PopupBrowserCreated = onPopupBrowserCreated;
            return this;
        }

        public LifeSpanHandlerBuilder OnPopupDestroyed(OnPopupDestroyedDelegate onPopupDestroyed)
        {
            _handler.PopupDestroyed = onPopupDestroyed;
            return this;
        }

        public ILifeSpanHandler Build()
        {
            return _handler;
        }
    }
}
