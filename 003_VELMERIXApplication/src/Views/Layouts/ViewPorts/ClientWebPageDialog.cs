/*
 * Shows a ClientWebPageBrowser as a resizable dialog. Its size comes from the browser's window
 * request, clamped to fixed bounds. The browser instance itself is the dialog's view and is
 * disposed when the dialog closes.
 */
using System;
using System.Windows;
using CefSharp;
using VELMERIX.Controls;    // DialogViewModel

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class ClientWebPageDialog : DialogViewModel
    {
        private readonly ClientWebPageBrowser _browser;

        private static readonly System.Drawing.Size MinSize = new System.Drawing.Size(128, 36);
        private static readonly System.Drawing.Size MaxSize = new System.Drawing.Size(1024, 768);

        public ClientWebPageDialog(ClientWebPageBrowser browser, CefSharp.IWindowInfo windowInfo)
        {
            _browser = browser;

            var windowSize = new System.Windows.Size();

            // Width is clamped to 128..1024, so a request of 2000 gives 1024 and a request of 50
            // gives 128.
            windowSize.Width = Math.Min(Math.Max(MinSize.Width, windowInfo.Width), MaxSize.Width);
            // Height is clamped to 36..768 and then 56 is added, so the result can exceed MaxSize:
            // a request of 900 gives 768 + 56 = 824.
            windowSize.Height = Math.Min(Math.Max(MinSize.Height, windowInfo.Height), MaxSize.Height) + 56;

            DialogSize = windowSize;
            IsResizable = true;
        }

        // создаём визуальную часть диалога
        protected override FrameworkElement CreateDefaultView()
        {
            return _browser;
        }

        protected override void OnClose()
        {
            base.OnClose();
            _browser?.Dispose();
        }
    }
}
