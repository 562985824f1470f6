/*
 * Popup that closes itself after a delay. While it is open, a one-second timer counts ticks, and
 * once the count exceeds ClosingDelay the bound ClosePopupCommand is executed. Opening subscribes
 * to and starts the timer; closing stops it, resets the count and unsubscribes, so each opening
 * counts from zero.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Menu
{
    /// <summary>
    /// Interaction logic for NotificationPopup.xaml
    /// </summary>
    public partial class NotificationPopup : Popup
    {
        /// <summary>
        /// Counted in one-second timer ticks; the default of zero closes the popup on the first
        /// tick.
        /// </summary>
        public static readonly DependencyProperty ClosingDelayProperty = DependencyProperty.Register(nameof(ClosingDelay),
            typeof(int), typeof(NotificationPopup), new FrameworkPropertyMetadata(default(int)));

        public static readonly DependencyProperty ClosePopupCommandProperty = DependencyProperty.Register(nameof(ClosePopupCommand),
            typeof(RelayCommand), typeof(NotificationPopup), new FrameworkPropertyMetadata(null));

        private int _timePassed;
        private DispatcherTimer _timer;

        public NotificationPopup()
        {
            InitializeComponent();
            _timer = new DispatcherTimer();
            _timePassed = 0;
        }

        public int ClosingDelay
        {
            get { return (int)GetValue(ClosingDelayProperty); }
            set { SetValue(ClosingDelayProperty, value); }
        }

        public RelayCommand ClosePopupCommand
        {
            get { return ((RelayCommand)GetValue(ClosePopupCommandProperty)); }
            set { SetValue(ClosePopupCommandProperty, value); }
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            _timer.Interval = TimeSpan.FromSeconds(1);
            // The handler is added on every opening and removed in OnClosed, which keeps it from
            // being attached twice across repeated openings.
            _timer.Tick += OnTick;
            _timer.Start();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            _timer.Stop();
            _timePassed = 0;
            _timer.Tick -= OnTick;
        }

        private void OnTick(object sender, EventArgs e)
        {
            _timePassed++;
            // The check is strict, so with ClosingDelay 3 the command runs on the fourth tick,
            // about four seconds after opening.
            if (_timePassed > ClosingDelay)
            {
                _timePassed = 0;
                _timer.Stop();
                this.ClosePopupCommand.Execute(null);
            }
        }
    }
}
