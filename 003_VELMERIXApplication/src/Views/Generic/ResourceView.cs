/*
 * Exposes icon settings for a resource template, with ActualIconForeground derived by coercion as
 * IconForeground, or as Foreground when IconForeground is null. Changes to either source property
 * run the coercion again, so a value set directly on ActualIconForeground gets replaced.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VELMERIX.Application.Views.Generic
{
	public class ResourceView : Control
	{
		public static readonly DependencyProperty IconForegroundProperty = DependencyProperty.Register("IconForeground", typeof(Brush), typeof(ResourceView), new PropertyMetadata(OnIconForegroundChanged));
		/// <summary>
		/// Has no default or change callback; the coercion callback supplies the whole value.
		/// </summary>
		public static readonly DependencyProperty ActualIconForegroundProperty = DependencyProperty.Register("ActualIconForeground", typeof(Brush), typeof(ResourceView), new PropertyMetadata(null, null, OnActualIconForegroundCoerce));
		public static readonly DependencyProperty IconOpacityProperty = DependencyProperty.Register("IconOpacity", typeof(double), typeof(ResourceView), new PropertyMetadata(1.0));
		public static readonly DependencyProperty IconOverlayProperty = DependencyProperty.Register("IconOverlay", typeof(object), typeof(ResourceView));

		static ResourceView()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ResourceView), new FrameworkPropertyMetadata(typeof(ResourceView)));
			// Overriding the Foreground metadata adds a change callback for this type, so an
			// inherited or local foreground change coerces the icon brush again.
			ForegroundProperty.OverrideMetadata(typeof(ResourceView), new FrameworkPropertyMetadata(OnForegroundChanged));
		}

		public ResourceView()
		{
			// Coercion runs only when requested, so it is triggered once here to give the property
			// its starting value from Foreground.
			CoerceActualIconForeground();
		}

		public Brush IconForeground
		{
			get { return (Brush) GetValue(IconForegroundProperty); }
			set { SetValue(IconForegroundProperty, value); }
		}

	    private static void OnIconForegroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	    {
	        ((ResourceView) d).CoerceActualIconForeground();
	    }

		public Brush ActualIconForeground
		{
			get { return (Brush) GetValue(ActualIconForegroundProperty); }
			set { SetValue(ActualIconForegroundProperty, value); }
		}

		/// <summary>
		/// For example, a null IconForeground with a black Foreground yields black; setting
		/// IconForeground to red then yields red.
		/// </summary>
		private object OnActualIconForegroundCoerce()
		{
			return IconForeground ?? Foreground;
		}

	    private static object OnActualIconForegroundCoerce(DependencyObject d, object baseValue)
	    {
            return ((ResourceView)d).OnActualIconForegroundCoerce();
	    }

	    public double IconOpacity
	    {
	        get { return (double) GetValue(IconOpacityProperty); }
	        set { SetValue(IconOpacityProperty, value); }
	    }

        public object IconOverlay
        {
            get { return GetValue(IconOverlayProperty); }
            set { SetValue(IconOverlayProperty, value); }
        }

		private static void OnForegroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ResourceView)d).CoerceActualIconForeground();
		}

		private void CoerceActualIconForeground()
		{
			CoerceValue(ActualIconForegroundProperty);
		}
	}
}
