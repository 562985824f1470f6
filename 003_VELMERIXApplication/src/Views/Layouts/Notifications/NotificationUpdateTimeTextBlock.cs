/*
 * Shows how long ago a notification was updated as lowercase relative text, kept current while the
 * control is loaded. Loading the control or changing Time calls Update. Update measures the UTC
 * time elapsed since Time, picks the first interval entry that covers it and formats a whole count
 * of that entry's unit. While the control is loaded, Update also restarts a dispatcher timer so
 * the next tick lands just after a minute boundary. Each tick calls Update again, so the timer
 * reschedules itself until Unloaded stops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using VELMERIX.Controls;
using NotificationResources = VELMERIX.Application.Properties.Resources;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    public class NotificationUpdateTimeTextBlock : TrimmedTextBlock
    {
        #region Dependency Properties

        /// <summary>
        /// The default is DateTime.UtcNow read once, when the type is initialized, not per
        /// instance. OnTimeChanged fires only on a real change, so a control left at its default is
        /// first formatted by OnLoaded.
        /// </summary>
        public static readonly DependencyProperty TimeProperty = DependencyProperty.Register(
            "Time", typeof(DateTime), typeof(NotificationUpdateTimeTextBlock),
            new FrameworkPropertyMetadata(DateTime.UtcNow, OnTimeChanged));

        public static readonly DependencyProperty UserProperty = DependencyProperty.Register(
            "User", typeof(string), typeof(NotificationUpdateTimeTextBlock),
            new FrameworkPropertyMetadata(String.Empty));

        static NotificationUpdateTimeTextBlock()
        {
            // Points the default style key at TrimmedTextBlock, so this control takes the base
            // class's style instead of needing one of its own.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NotificationUpdateTimeTextBlock),
                new FrameworkPropertyMetadata(typeof(TrimmedTextBlock)));
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Background priority lets ticks run after higher-priority dispatcher work. RestartTimer
        /// replaces the interval before every start.
        /// </summary>
        private readonly DispatcherTimer _updateTimer = new DispatcherTimer(DispatcherPriority.Background);

        /// <summary>
        /// Order matters: Update takes the first entry whose Duration exceeds the elapsed time, so
        /// entries must ascend by Duration. For example, 90 minutes fails the one-minute and
        /// one-hour entries, matches the one-day entry and formats 1 hour. The TimeSpan.MaxValue
        /// entry catches everything longer.
        /// </summary>
        private static readonly List<IntervalData> IntervalDataList = new List<IntervalData>
                                                                      {
                                                                          new IntervalData
                                                                          {
                                                                              // A zero Unit marks the entry whose Format passes 0
                                                                              // instead of dividing by Unit.
                                                                              Unit = TimeSpan.Zero,
                                                                              Duration = TimeSpan.FromMinutes(1),
                                                                              TextFormat = NotificationResources.STR_NotificationUpdated_JustNow
                                                                          },
                                                                          new IntervalData
                                                                          {
                                                                              Unit = TimeSpan.FromMinutes(1),
                                                                              Duration = TimeSpan.FromHours(1),
                                                                              TextFormat = NotificationResources.STR_NotificationUpdated_MinutesAgo_Format
                                                                          },
                                                                          new IntervalData
                                                                          {
                                                                              Unit = TimeSpan.FromHours(1),
                                                                              Duration = TimeSpan.FromDays(1),
                                                                              TextFormat = NotificationResources.STR_NotificationUpdated_HoursAgo_Format
                                                                          },
                                                                          new IntervalData
                                                                          {
                                                                              Unit = TimeSpan.FromDays(1),
                                                                              Duration = TimeSpan.MaxValue,
                                                                              TextFormat = NotificationResources.STR_NotificationUpdated_DaysAgo_Format
                                                                          }
                                                                      };

        #endregion

        #region Constructors

        public NotificationUpdateTimeTextBlock()
        {
            _updateTimer.Interval = TimeSpan.FromMinutes(1);
            _updateTimer.Tick += OnUpdateTimerTick;

            // Loaded gives the first Update that starts the timer. Unloaded stops it, so a
            // detached control's timer doesn't keep ticking.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        #endregion

        #region Public Properties

        public DateTime Time
        {
            get { return (DateTime)GetValue(TimeProperty); }
            set { SetValue(TimeProperty, value); }
        }

        public string User
        {
            get { return (string)GetValue(UserProperty); }
            set { SetValue(UserProperty, value); }
        }

        #endregion

        #region Private Methods

        private void RestartTimer()
        {
            _updateTimer.Stop();
            // Aims the tick just past the next minute boundary. At second 15 the interval is 60 -
            // 15 + 1 = 46 seconds, landing at second 1. At second 0 it is 61 seconds.
            _updateTimer.Interval = TimeSpan.FromSeconds(60 - DateTime.UtcNow.Second + 1);
            _updateTimer.Start();
        }

        private void Update()
        {
            // Time is subtracted from UtcNow without regard to DateTime.Kind, so it must hold a
            // UTC value. A Time in the future gives a negative span, which the first entry reports
            // as just now.
            var elapsed = DateTime.UtcNow - Time;
            var data = IntervalDataList.FirstOrDefault(x => elapsed < x.Duration)
                       ?? IntervalDataList.Last();

            // ToLower uses the current culture.
            Text = data.Format(elapsed).ToLower();

            // When Time changes before the control is loaded, the text updates but the timer stays
            // stopped until OnLoaded calls Update.
            if (IsLoaded)
                RestartTimer();
        }

        #endregion

        #region Private Types

        private class IntervalData
        {
            #region Public Properties

            public TimeSpan Unit { get; set; }
            public TimeSpan Duration { get; set; }
            public string TextFormat { get; set; }

            #endregion

            #region Public Methods

            public string Format(TimeSpan elapsed)
            {
                // Integer division truncates: 59 minutes 59 seconds with a one-minute unit gives
                // 59, and 2 days 23 hours with a one-day unit gives 2.
                var increment = (Unit != TimeSpan.Zero) ? (elapsed.Ticks / Unit.Ticks) : 0;
                return String.Format(TextFormat, increment);
            }
            #endregion
        }

        #endregion

        #region Event Handlers

        private void OnTimeChanged(DependencyPropertyChangedEventArgs e)
        {
            Update();
        }

        /// <summary>
        /// The static property callback casts the owner and forwards to the instance handler.
        /// </summary>
        private static void OnTimeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NotificationUpdateTimeTextBlock) d).OnTimeChanged(e);
        }

        private void OnUpdateTimerTick(object sender, EventArgs e)
        {
            Update();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Update();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            _updateTimer.Stop();
        }

        #endregion
    }
}
