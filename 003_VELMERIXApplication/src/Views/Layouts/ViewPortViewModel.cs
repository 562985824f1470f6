/*
 * View model for one view port inside a ViewPortContainerViewModel, and the base that derived view
 * ports extend through virtual hooks. It owns close, title and lock overlays, reacts to their
 * events, and enables the close and lock overlays only while the port is not empty. The render
 * source is mirrored into the snapshot export command. Persistent data round-trips through
 * DataContractsStorage: SetPersistentData keeps a clone of the storage it receives, and
 * GetPersistentData adds that clone back before the subclass adds its own contracts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using VELMERIX.Application.Services.Libraries.Commands;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.MVVM;
using Quanelin.Serialization;
using Ralsavel.Diagnostics;
using Microsoft.TeamFoundation.MVVM;
using RelayCommand = Microsoft.TeamFoundation.MVVM.RelayCommand;

namespace VELMERIX.Application.Views.Layouts
{
	public class ViewPortViewModel : ViewModel, IRenderSourceProvider, IDisposable
	{
		private readonly CloseOverlayViewModel _closeOverlay;
		private readonly TitleOverlayViewModel _titleOverlay;
		private readonly LockOverlayViewModel _lockOverlay;
		private bool _isMaximized;
		private bool _isLocked;
		private ViewPortRendering.ViewPortSource _renderSource;
		/// <summary>
		/// Clone of the storage last passed to SetPersistentData; GetPersistentData re-adds it, so
		/// contracts this class does not read are carried into the next save.
		/// </summary>
		private DataContractsStorage _storage;

		/// <summary>
		/// Set by GetOverlays, whose assertion allows overlays to be collected only once per
		/// instance.
		/// </summary>
		private bool _overlaysRetrieved;

		public ViewPortViewModel(ViewPortContainerViewModel container)
		{
			Container = container;
			ExportSnapshotCommand = new ExportViewPortSourceSnapshotCommand();
			ToggleLockCommand = new RelayCommand(OnToggleLock);
			CanMaximize = true;

			_closeOverlay = new CloseOverlayViewModel();
			_closeOverlay.CloseRequested += OnCloseRequested;

			_titleOverlay = new ViewModelTitleOverlayViewModel(this);

			_lockOverlay = new LockOverlayViewModel();
			_lockOverlay.LockToggled += OnLockToggled;
		}

		/// <summary>
		/// Dispose(false) returns at once, so the render source is released only by an explicit
		/// Dispose.
		/// </summary>
		~ViewPortViewModel()
		{
			Dispose(false);
		}

		public ExportViewPortSourceSnapshotCommand ExportSnapshotCommand { get; }

		public ICommand ToggleLockCommand { get; }

		public ViewPortRendering.ViewPortSource RenderSource
		{
			get { return _renderSource; }
			set
			{
				if (_renderSource == value)
					return;
				// Keeps the export command pointed at the same source; the equality check above
				// skips repeated assignments.
				_renderSource = ExportSnapshotCommand.Source = value;
			}
		}

		public ViewPortContainerViewModel Container { get; }

		public bool CanMaximize { get; set; }

		public bool IsMaximized
		{
			get { return _isMaximized; }
			set
			{
				if (_isMaximized == value)
					return;

				_isMaximized = value;

				OnIsMaximizedChanged(value);
			}
		}

		/// <summary>
		/// Starts true, and the overlays' enabled state changes only when this value changes, so
		/// until then they keep their own initial state.
		/// </summary>
		private bool _isEmpty = true;

		public bool IsEmpty
		{
			get { return _isEmpty; }
			protected set
			{
				if (_isEmpty == value)
					return;
				_isEmpty = value;

				_closeOverlay.OverlayEnabled = !_isEmpty;
				_lockOverlay.OverlayEnabled = !_isEmpty;
			}
		}

		public bool IsLocked
		{
			get { return _isLocked; }
			set
			{
				if (_isLocked == value)
					return;

				_isLocked = value;
				_lockOverlay.IsLocked = value;
			}
		}

		public virtual IPtzController ActivePtzController { get; set; }

		/// <summary>
		/// A maximized port that the layout allows to minimize is first restored, and without force
		/// that is the whole close. With force, or when it is not maximized, the PTZ controller
		/// gets zero pan/tilt and zero zoom, and the container receives an EmptyViewModel. The
		/// assertion checks that RenderSource is null by then, as Dispose(true) leaves it.
		/// </summary>
		public void Close(bool force = false)
		{
			var layout = Container.Layout;

			if (IsMaximized && layout != null && layout.CanMinimizeViewPort(Container))
			{
				Container.Layout.ToggleViewPortMaximization(Container);

				if (!force)
					return;
			}

			if (ActivePtzController != null)
			{
				ActivePtzController.PanTilt(new System.Windows.Point(0, 0));
				ActivePtzController.Zoom(0);
			}

			Container.ViewModel = new EmptyViewModel(Container);
			Trace.Assert(RenderSource == null);
		}

		public void GetPersistentData(DataContractsStorage storage, LayoutPersistentFlags flags = LayoutPersistentFlags.None)
		{
			// The stored clone goes in first, and then the subclass hook adds its current
			// contracts.
			storage.Add(_storage);

			OnGetPersistentData(storage, flags);
		}

		public void SetPersistentData(DataContractsStorage storage)
		{
			// Subclasses read the incoming storage before the clone is taken and kept for the next
			// save.
			OnSetPersistentData(storage);

			_storage = storage.Clone();
		}

		/// <summary>
		/// Copies another port's state by writing it to a temporary storage and reading that
		/// storage back in.
		/// </summary>
		public void SetPersistentData(ViewPortViewModel viewPort)
		{
			DataContractsStorage storage = new DataContractsStorage();
			viewPort.GetPersistentData(storage);

			SetPersistentData(storage);
		}

		/// <summary>
		/// Subclasses fill the position lists in OnGetOverlays. Each overlay is then wrapped with
		/// the controller into the container's matching collection.
		/// </summary>
		public OverlaysViewModel GetOverlays(OverlayVisibilityController controller)
		{
			Trace.Assert(!_overlaysRetrieved);

			Overlays overlays = new Overlays();
			OnGetOverlays(controller, overlays);

			_overlaysRetrieved = true;

			return overlays.GetContainerOverlays(controller);
		}

		public virtual void OnSelectedChanged(bool selected)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
				return;

			// Setting this to false also runs OnIsMaximizedChanged(false) if the port was
			// maximized.
			IsMaximized = false;
			if (RenderSource != null)
			{
				RenderSource.SafeDispose();
				// Going through the property also clears the export command's source.
				RenderSource = null;
			}
		}

		protected virtual void OnGetPersistentData(DataContractsStorage storage, LayoutPersistentFlags flags = LayoutPersistentFlags.None)
		{
			ViewPortExtendedDataContract extendedDataContract = new ViewPortExtendedDataContract
			{
				IsLocked = IsLocked
			};
			storage.Add(extendedDataContract);
		}

		protected virtual void OnSetPersistentData(DataContractsStorage storage)
		{
			ViewPortExtendedDataContract extendedDataContract = storage.Get<ViewPortExtendedDataContract>();
			// When no extended contract is stored, IsLocked keeps its current value.
			if (extendedDataContract == null)
				return;

			IsLocked = extendedDataContract.IsLocked;
		}

		/// <summary>
		/// Collects overlays into eight position lists. GetContainerOverlays copies them into an
		/// OverlaysViewModel in a fixed order, keeping the order of each list.
		/// </summary>
		protected class Overlays
		{
			public OverlaysViewModel GetContainerOverlays(OverlayVisibilityController controller)
			{
				OverlaysViewModel containerOverlays = new OverlaysViewModel();
				Merge(controller, Top, containerOverlays.Top);
				Merge(controller, BelowTop, containerOverlays.BelowTop);
				Merge(controller, Left, containerOverlays.Left);
				Merge(controller, Right, containerOverlays.Right);
				Merge(controller, Center, containerOverlays.Center);
				Merge(controller, RightPanes, containerOverlays.RightPanes);
				Merge(controller, Toolbars, containerOverlays.Toolbars);
				Merge(controller, LeftPanes, containerOverlays.LeftPanes);
				return containerOverlays;
			}

			private static void Merge(OverlayVisibilityController controller,
				List<OverlayViewModel> sourceList, BindingCollection<OverlayPresenterViewModel> targetList)
			{
				foreach (var overlayViewModel in sourceList)
				{
					targetList.Add(new OverlayPresenterViewModel(controller, overlayViewModel));
				}
			}

			public readonly List<OverlayViewModel> Top = new List<OverlayViewModel>();
			public readonly List<OverlayViewModel> BelowTop = new List<OverlayViewModel>();
			public readonly List<OverlayViewModel> Left = new List<OverlayViewModel>();
			public readonly List<OverlayViewModel> Right = new List<OverlayViewModel>();
			public readonly List<OverlayViewModel> Center = new List<OverlayViewModel>();
			public readonly List<OverlayViewModel> RightPanes = new List<OverlayViewModel>();
			public readonly List<OverlayViewModel> Toolbars = new List<OverlayViewModel>();
			public readonly List<OverlayViewModel> LeftPanes = new List<OverlayViewModel>();
		}

		protected virtual void OnGetOverlays(OverlayVisibilityController controller, Overlays overlays)
		{
			// Within Top, the order is close, then lock, then title; derived hooks that call this
			// base add theirs around these.
			overlays.Top.Add(_closeOverlay);
			overlays.Top.Add(_lockOverlay);
			overlays.Top.Add(_titleOverlay);
		}

		protected virtual void OnIsMaximizedChanged(bool maximized)
		{
		}

		protected override void OnTitleChanged(TitleChangedEventArgs e)
		{
			base.OnTitleChanged(e);

			// Keeps the exported snapshot's title the same as the view port's title.
			ExportSnapshotCommand.Title = Title;
		}

		private void OnCloseRequested(object sender, EventArgs e)
		{
			// The overlay's close request is never forced, so on a port that can be minimized it
			// only restores the port.
			Close();
		}

		private void OnLockToggled(object sender, EventArgs e)
		{
			IsLocked = !IsLocked;
		}

		private void OnToggleLock()
		{
			// Unlike the lock overlay, which toggles unconditionally, this command changes
			// IsLocked only while the container is selected.
			if (Container.Selected)
				IsLocked = !IsLocked;
		}
	}
}
