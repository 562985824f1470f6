/*
 * Keeps the render source's VCA drawable flags in step with an overlay visibility controller.
 * RegisterVisibilityConsumers gives the controller one consumer per mapped overlay type. Each
 * consumer calls OnVisibilityChanged with itself, which sets or clears only that type's flag on
 * the shared source. Dispose unregisters those same consumers from the controller it was given.
 */
using System;
using System.Collections.Generic;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Shared.Visibility;
using Quanelin;
using ViewPortRendering;

namespace VELMERIX.Streamer.ViewPortProcessing
{
	/// <summary>
	/// Draws the VCA drawables of a render source as the view port's overlay settings show them:
	/// each VCA overlay type switches one drawable type.
	/// </summary>
	public class VcaVisibilityController : IDisposable
	{
		/// <summary>
		/// Only the overlay types listed here get a consumer, so every consumer that reaches the
		/// lookup in OnVisibilityChanged has a matching key.
		/// </summary>
		private static readonly Dictionary<OverlayType, VcaDrawableType> DrawableTypes = new Dictionary<OverlayType, VcaDrawableType>
		{
			{ OverlayType.VcaZones, VcaDrawableType.Zone },
			{ OverlayType.VcaCounters, VcaDrawableType.Counter },
			{ OverlayType.VcaBlobs, VcaDrawableType.Blob },
			{ OverlayType.VcaCalibrationHorizon, VcaDrawableType.CalibrationHorizon },
			{ OverlayType.VcaCalibrationSolidGrid, VcaDrawableType.CalibrationSolidGrid },
			{ OverlayType.VcaSystemMessages, VcaDrawableType.SystemMessage },
			{ OverlayType.VcaObjects, VcaDrawableType.Object },
			{ OverlayType.VcaNonAlarmedObjects, VcaDrawableType.NonAlarmedObject },
			{ OverlayType.VcaSpeed, VcaDrawableType.Speed },
			{ OverlayType.VcaHeight, VcaDrawableType.Height },
			{ OverlayType.VcaArea, VcaDrawableType.Area },
			{ OverlayType.VcaClass, VcaDrawableType.Class },
			{ OverlayType.VcaIdentifier, VcaDrawableType.Identifier },
			{ OverlayType.VcaValue, VcaDrawableType.Value },
		};

		private readonly ViewPortSource _source;
		private readonly List<OverlayVisibilityConsumer> _consumers = new List<OverlayVisibilityConsumer>();
		private OverlayVisibilityController _controller;

		public VcaVisibilityController(ViewPortSource source)
		{
			_source = source;
		}

		public void RegisterVisibilityConsumers(OverlayVisibilityController controller)
		{
			// Kept so that Dispose unregisters from the same controller.
			_controller = controller;
			foreach (OverlayType type in DrawableTypes.Keys)
			{
				var consumer = new OverlayVisibilityConsumer(type, OnVisibilityChanged);
				_consumers.Add(consumer);
				_controller.Register(consumer);
			}
		}

		public void Dispose()
		{
			// Before registration the list is empty, so the loop never reads the unset controller.
			foreach (var consumer in _consumers)
				_controller.Unregister(consumer);
			_consumers.Clear();
		}

		private void OnVisibilityChanged(OverlayVisibilityConsumer consumer)
		{
			VcaDrawableType type = DrawableTypes[consumer.OverlayType];
			// Changes only this type's bit: turning Zone off computes current & ~Zone, so Counter
			// or Blob bits that are already set stay as they are.
			_source.VcaDrawableTypes = consumer.OverlayVisible
				? _source.VcaDrawableTypes | type
				: _source.VcaDrawableTypes & ~type;
		}
	}
}
