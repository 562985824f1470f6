/*
 * Wraps one overlay for display and registers itself with a visibility controller, which pushes
 * OverlayVisibilityMode and OverlayVisible at once on registration and again on each change.
 * IsVisible combines that pushed value with the overlay's own OverlayEnabled, so a change from
 * either source raises it. Dispose unregisters from the controller and unhooks the overlay's
 * PropertyChanged handler.
 */
using System;
using System.ComponentModel;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// Shows one overlay as its visibility controller says: IsVisible while the controller makes
	/// it visible and the overlay is enabled.
	/// </summary>
	public class OverlayPresenterViewModel : ViewModel, IOverlayVisibilityControllerConsumer, IDisposable
	{
		private readonly OverlayVisibilityController _controller;
		private OverlayVisibilityMode _overlayVisibilityMode;
		private bool _overlayVisible;

		public OverlayPresenterViewModel(OverlayVisibilityController controller, OverlayViewModel overlay)
		{
			_controller = controller;
			Overlay = overlay;
			Overlay.PropertyChanged += OnOverlayPropertyChanged;
			// Overlay and its handler are set first, since registering pushes values at once.
			_controller.Register(this);
		}

		public OverlayViewModel Overlay { get; private set; }

		public OverlayType OverlayType => Overlay.OverlayType;

		public OverlayVisibilityMode OverlayVisibilityMode
		{
			get { return _overlayVisibilityMode; }
			set { SetProperty(ref _overlayVisibilityMode, value); }
		}

		public bool OverlayVisible
		{
			get { return _overlayVisible; }
			set
			{
				// IsVisible depends on this field, so its notification follows a change here.
				if (SetProperty(ref _overlayVisible, value))
				{
					RaisePropertyChanged(nameof(IsVisible));
				}
			}
		}

		public bool IsVisible => _overlayVisible && Overlay.OverlayEnabled;

		public void Dispose()
		{
			_controller.Unregister(this);
			Overlay.PropertyChanged -= OnOverlayPropertyChanged;
		}

		private void OnOverlayPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(OverlayViewModel.OverlayEnabled))
			{
				RaisePropertyChanged(nameof(IsVisible));
			}
		}
	}
}
