// Stand-in for CefSharp.Wpf.ChromiumWebBrowser (CefSharp.Wpf.dll), which no package registry serves.
// An embedded Chromium is a renderer and is not rebuilt: this plain WPF control keeps its Address,
// asks the request handler on a thread of its own before each navigation (as Chromium does) and shows
// the address it went to as text over the background colour of its browser settings. It loads no
// page, so the handlers that answer a page (dialogs, downloads, popups, permissions) are kept and
// never called.
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : Control, IWebBrowser, IDisposable
    {
        public static readonly DependencyProperty AddressProperty = DependencyProperty.Register("Address", typeof(string), typeof(ChromiumWebBrowser),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnAddressChanged));
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(ChromiumWebBrowser),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        private readonly PageHost _pageHost = new PageHost();
        private FrameworkElement _cleanupElement;
        private string _shownAddress;

        public ChromiumWebBrowser()
        {
            ReloadCommand = new NavigateCommand(this);
        }

        public string Address
        {
            get { return (string)GetValue(AddressProperty); }
            set { SetValue(AddressProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public IBrowserSettings BrowserSettings { get; } = new BrowserSettings();

        public IRequestContext RequestContext { get; set; }

        public IRequestHandler RequestHandler { get; set; }

        public ILifeSpanHandler LifeSpanHandler { get; set; }

        public IJsDialogHandler JsDialogHandler { get; set; }

        public IContextMenuHandler MenuHandler { get; set; }

        public IDownloadHandler DownloadHandler { get; set; }

        public IPermissionHandler PermissionHandler { get; set; }

        public IDialogHandler DialogHandler { get; set; }

        /// <summary>
        /// Goes to Address again.
        /// </summary>
        public ICommand ReloadCommand { get; }

        /// <summary>
        /// The browser is disposed when this element unloads.
        /// </summary>
        public FrameworkElement CleanupElement
        {
            get { return _cleanupElement; }
            set
            {
                if (_cleanupElement != null)
                {
                    _cleanupElement.Unloaded -= OnCleanupElementUnloaded;
                }
                _cleanupElement = value;
                if (_cleanupElement != null)
                {
                    _cleanupElement.Unloaded += OnCleanupElementUnloaded;
                }
            }
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            CleanupElement = null;
            IsDisposed = true;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            uint argb = BrowserSettings.BackgroundColor;
            var background = new SolidColorBrush(Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb));
            drawingContext.DrawRectangle(background, null, new Rect(RenderSize));
            if (string.IsNullOrEmpty(_shownAddress))
            {
                return;
            }
            var text = new FormattedText(_shownAddress, CultureInfo.CurrentUICulture, FlowDirection,
                new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, Foreground, VisualTreeHelper.GetDpi(this).PixelsPerDip);
            drawingContext.DrawText(text, new Point(4, 4));
        }

        private static void OnAddressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ChromiumWebBrowser)d).Navigate((string)e.NewValue);
        }

        /// <summary>
        /// The request handler answers on a thread of its own and may block it to ask the UI thread.
        /// A cancelled navigation leaves the address shown before.
        /// </summary>
        private void Navigate(string address)
        {
            if (IsDisposed || string.IsNullOrEmpty(address))
            {
                return;
            }
            IRequestHandler requestHandler = RequestHandler;
            Task.Run(() =>
            {
                if (requestHandler != null && requestHandler.OnBeforeBrowse(this, _pageHost, _pageHost, new Request(address), false, false))
                {
                    return;
                }
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    _shownAddress = address;
                    InvalidateVisual();
                }));
            });
        }

        private void OnCleanupElementUnloaded(object sender, RoutedEventArgs e)
        {
            Dispose();
        }

        private class NavigateCommand : ICommand
        {
            private readonly ChromiumWebBrowser _browser;

            public NavigateCommand(ChromiumWebBrowser browser)
            {
                _browser = browser;
            }

            public event EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                _browser.Navigate(_browser.Address);
            }
        }
    }
}
