/*
 * Shows a video wall status with a pending flag, the time of the last change and who made it. From
 * these it derives a read-only IsHighlighted flag that stays true for five seconds after
 * ChangedAt. Changing ChangedAt, loading the control and every timer tick all re-run the coercion
 * of IsHighlighted. That coercion compares ChangedAt with the current UTC time and arms the timer
 * for whatever part of the window is left.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	public class StatusControl : Control
	{
		private const int HighlightingDelay = 5; // Seconds

		public static readonly DependencyProperty IsPendingProperty = DependencyProperty.Register("IsPending", typeof(bool), typeof(StatusControl), 
			new FrameworkPropertyMetadata(false));

		public static readonly DependencyProperty ChangedAtProperty = DependencyProperty.Register("ChangedAt", typeof(DateTime), typeof(StatusControl), 
			new FrameworkPropertyMetadata(DateTime.MinValue, OnChangedAtPropertyChanged));

		public static readonly DependencyProperty ChangedByProperty = DependencyProperty.Register("ChangedBy", typeof(string), typeof(StatusControl), 
			new FrameworkPropertyMetadata(string.Empty));

		private static readonly DependencyPropertyKey IsHighlightedPropertyKey = DependencyProperty.RegisterReadOnly("IsHighlighted", typeof(bool), typeof(StatusControl), 
			new PropertyMetadata(false, null, OnIsHighlightedCoerce));

		public static DependencyProperty IsHighlightedProperty = IsHighlightedPropertyKey.DependencyProperty;


		private readonly DispatcherTimer _highlightingTimer = new DispatcherTimer();


		static StatusControl()
		{
			DefaultStyleKeyProperty
				.OverrideMetadata(typeof(StatusControl), new FrameworkPropertyMetadata(typeof(StatusControl)));
		}

		public StatusControl()
		{
			Loaded += OnLoaded;
			Unloaded += OnUnloaded;

			_highlightingTimer.Tick += OnHighlightingTimerTick;
		}


		public bool IsPending
		{
			get { return (bool)GetValue(IsPendingProperty); }
			set { SetValue(IsPendingProperty, value); }
		}

		public DateTime ChangedAt
		{
			get { return (DateTime)GetValue(ChangedAtProperty); }
			set { SetValue(ChangedAtProperty, value); }
		}

		public string ChangedBy
		{
			get { return (string)GetValue(ChangedByProperty); }
			set { SetValue(ChangedByProperty, value); }
		}

		public bool IsHighlighted
		{
			get { return (bool)GetValue(IsHighlightedProperty); }
		}


		// So we can be sure we reevaluated the time
		// (the task might be deferred for some reason)
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			CoerceValue(IsHighlightedProperty);
		}

		private void OnUnloaded(object sender, RoutedEventArgs e)
		{
			// OnLoaded undoes this stop, because its coercion rearms the timer if the window is
			// still open.
			_highlightingTimer.IsEnabled = false;
		}


		/// <summary>
		/// Ignores the base value and decides only from the elapsed time. It first stops the timer.
		/// If ChangedAt lies five or more seconds in the past, including the default MinValue, it
		/// returns false and leaves the timer off. Example: for a change made 2 s ago it arms the
		/// timer for 3.25 s, and that tick re-coerces at about 5.25 s, which then yields false.
		/// </summary>
		private object OnIsHighlightedCoerce(object baseValue)
		{
			_highlightingTimer.IsEnabled = false;

			var timeSpan = TimeSpan.FromSeconds(HighlightingDelay);
			var past = DateTime.UtcNow - ChangedAt;

			if(past >= timeSpan) return false;

			// The extra 250 ms makes the tick land after the window has closed, so the re-coercion
			// returns false instead of rearming for a near-zero span.
			_highlightingTimer.Interval = timeSpan - past + TimeSpan.FromMilliseconds(250);
			_highlightingTimer.IsEnabled = true;

			return true;
		}

		private void OnHighlightingTimerTick(object sender, EventArgs e)
		{
			CoerceValue(IsHighlightedProperty);
		}


		#region Static: OnPropertyChanged/OnCoerceValue

		private static void OnChangedAtPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((StatusControl)d).CoerceValue(IsHighlightedProperty);
		}

		private static object OnIsHighlightedCoerce(DependencyObject d, object baseValue)
		{
			return ((StatusControl)d).OnIsHighlightedCoerce(baseValue);
		}

		#endregion
	}
}
