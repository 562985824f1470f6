using System;
using System.Collections.Generic;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// Tells the overlays of one view port their visibility mode (from the layout appearance
	/// service) and whether they show: always-visible ones always, active-visible ones while the
	/// view port is active (selected), hidden ones never. An overlay whose owner (OverlayType
	/// attribute) is hidden is hidden too.
	/// </summary>
	public class OverlayVisibilityController : IDisposable
	{
		private readonly LayoutAppearanceService _service;
		private readonly List<IOverlayVisibilityControllerConsumer> _consumers = new List<IOverlayVisibilityControllerConsumer>();
		private readonly HashSet<OverlayType> _hiddenOverlays = new HashSet<OverlayType>();
		private bool _viewPortActive;

		public OverlayVisibilityController(LayoutAppearanceService service)
		{
			_service = service;
			_service.OverlayVisibilityModeChanged += OnOverlayVisibilityModeChanged;
		}

		public bool ViewPortActive
		{
			get { return _viewPortActive; }
			set
			{
				if (_viewPortActive == value)
				{
					return;
				}

				_viewPortActive = value;
				UpdateAll();
			}
		}

		public void Register(IOverlayVisibilityControllerConsumer consumer)
		{
			_consumers.Add(consumer);
			Update(consumer);
		}

		public void Unregister(IOverlayVisibilityControllerConsumer consumer)
		{
			_consumers.Remove(consumer);
		}

		/// <summary>
		/// The overlays of these types are hidden here whatever their settings.
		/// </summary>
		public void SetHiddenOverlays(IEnumerable<OverlayType> types)
		{
			_hiddenOverlays.Clear();
			_hiddenOverlays.UnionWith(types);
			UpdateAll();
		}

		/// <summary>
		/// The service's mode of the type, or Hidden when the type or an owner of it is hidden.
		/// </summary>
		public OverlayVisibilityMode GetVisibilityMode(OverlayType type)
		{
			if (_hiddenOverlays.Contains(type))
			{
				return OverlayVisibilityMode.Hidden;
			}

			for (var owner = OverlayTypeAttribute.Get(type).Owner; owner != OverlayType.Undefined; owner = OverlayTypeAttribute.Get(owner).Owner)
			{
				if (_service.GetOverlayVisibilityMode(owner) == OverlayVisibilityMode.Hidden)
				{
					return OverlayVisibilityMode.Hidden;
				}
			}

			return _service.GetOverlayVisibilityMode(type);
		}

		public bool IsVisible(OverlayType type)
		{
			switch (GetVisibilityMode(type))
			{
				case OverlayVisibilityMode.VisibileAlways:
					return true;
				case OverlayVisibilityMode.VisibileActive:
					return _viewPortActive;
				default:
					return false;
			}
		}

		public void Dispose()
		{
			_service.OverlayVisibilityModeChanged -= OnOverlayVisibilityModeChanged;
			_consumers.Clear();
		}

		private void Update(IOverlayVisibilityControllerConsumer consumer)
		{
			consumer.OverlayVisibilityMode = GetVisibilityMode(consumer.OverlayType);
			consumer.OverlayVisible = IsVisible(consumer.OverlayType);
		}

		private void UpdateAll()
		{
			foreach (var consumer in _consumers.ToArray())
			{
				Update(consumer);
			}
		}

		private void OnOverlayVisibilityModeChanged(object sender, OverlayVisibilityModeChangedEventArgs e)
		{
			UpdateAll();
		}
	}
}
