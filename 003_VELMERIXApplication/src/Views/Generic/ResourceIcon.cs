/*
 * Picks the control's template from two templates according to the icon of the bound resource, and
 * keeps that choice current as the icon changes. The IResource whose IconChanged is subscribed is
 * held in _resource, which is set on load and on Resource changes while loaded, and cleared on
 * unload. Because of this, _resource can differ from Resource, and template selection reads
 * _resource, not Resource.
 */
using System.Windows;
using System.Windows.Controls;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Controls;

namespace VELMERIX.Application.Views.Generic
{
	/// <summary>
	/// Shows GarvanexIconTemplate when the resource's icon is a key in GarvanexIcons.Icons, otherwise
	/// IconTemplate. It listens to IconChanged only while loaded.
	/// </summary>
	public class ResourceIcon : Control
    {
        /// <summary>
        /// Changing either template property runs the selection again, so the templates can be set
        /// in any order.
        /// </summary>
        public static readonly DependencyProperty IconTemplateProperty = DependencyProperty.Register("IconTemplate", typeof (ControlTemplate), typeof (ResourceIcon), new PropertyMetadata(OnIconTemplateChanged));

        public static readonly DependencyProperty GarvanexIconTemplateProperty = DependencyProperty.Register("GarvanexIconTemplate", typeof(ControlTemplate), typeof(ResourceIcon), new PropertyMetadata(OnIconTemplateChanged));

        public static readonly DependencyProperty ResourceProperty = DependencyProperty.Register("Resource", typeof (object), typeof (ResourceIcon), new PropertyMetadata(OnResourceChanged));

        static ResourceIcon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (ResourceIcon), new FrameworkPropertyMetadata(typeof (ResourceIcon)));
        }

        public ResourceIcon()
        {
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        public ControlTemplate IconTemplate
        {
            get { return (ControlTemplate) GetValue(IconTemplateProperty); }
            set { SetValue(IconTemplateProperty, value); }
        }


	    private static void OnIconTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	    {
			((ResourceIcon)d).UpdateTemplate();
	    }

		public ControlTemplate GarvanexIconTemplate
		{
			get { return (ControlTemplate)GetValue(GarvanexIconTemplateProperty); }
			set { SetValue(GarvanexIconTemplateProperty, value); }
		}

		public object Resource
        {
            get { return GetValue(ResourceProperty); }
            set { SetValue(ResourceProperty, value); }
        }

		/// <summary>
		/// While the control is unloaded, _resource stays null, so the update here falls back to
		/// IconTemplate; OnLoaded subscribes and selects again.
		/// </summary>
		private void OnResourceChanged(DependencyPropertyChangedEventArgs e)
        {
            if (_loaded)
                SetResource(e.NewValue);

			UpdateTemplate();
		}

        private static void OnResourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ResourceIcon) d).OnResourceChanged(e);
        }

        /// <summary>
        /// Passing the resource already held does nothing, which prevents a second IconChanged
        /// subscription; otherwise the old resource is released first.
        /// </summary>
        private void SetResource(object resource)
        {
            if (_resource == resource)
                return;

        	ReleaseResource();

            _resource = resource;

            var r = _resource as IResource;
            if (r != null)
                r.IconChanged += OnResourceIconChanged;
        }

        private void ReleaseResource()
        {
            if (_resource == null)
                return;

            var r = _resource as IResource;
            if (r != null)
            	r.IconChanged -= OnResourceIconChanged;

        	_resource = null;
        }

		private void UpdateTemplate()
		{
			var r = _resource as IResource;

            // Icon is cast to string, so a non-string icon throws here. Icons not found in
            // GarvanexIcons.Icons fall back to IconTemplate.
            var template = r != null && r.Icon != null && GarvanexIcons.Icons.ContainsKey((string)r.Icon)
                ? GarvanexIconTemplate
                : IconTemplate;
			// SetCurrentValue changes the effective Template without replacing its value source,
			// such as a binding or a style setter.
			SetCurrentValue(TemplateProperty, template);
		}

		/// <summary>
		/// The _loaded guard skips a repeated Loaded event so the resource is not subscribed twice.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (_loaded)
                return;

            SetResource(Resource);
            UpdateTemplate();
            _loaded = true;
        }

        /// <summary>
        /// Unsubscribing here stops the resource's event from keeping a reference to this control.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (!_loaded)
                return;

            ReleaseResource();
            _loaded = false;
        }

        /// <summary>
        /// A changed icon may move between GarvanexIcons keys and other values, so the template is
        /// chosen again.
        /// </summary>
        private void OnResourceIconChanged(object sender, System.EventArgs e)
        {
            UpdateTemplate();
        }

        /// <summary>
        /// True between a handled Loaded and the next Unloaded; Resource changes subscribe only
        /// while it is true.
        /// </summary>
        private bool _loaded;
        private object _resource;
    }
}
