/*
 * Defines a view port's view model and the event args it raises when a resource is offered or
 * placed. Each view port owns four top overlays (close, title, status and lock) that share one
 * visibility controller. Emptiness, pending state, lock state and the last changer decide which
 * overlays are enabled. A drag asks listeners through ResourceActivating whether the object is
 * allowed, and a drop reports through ResourceActivated. A close request raises ResourceActivated
 * with a null resource. Lock changes raise StateChanged, except while persistent data is being
 * restored.
 */
using Quanelin.DomainResources;
using Quanelin.Serialization;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Visibility;
using System;
using System.Windows;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	public class ViewPortResourceActivatedEventArgs : EventArgs
	{
		public ViewPortResourceActivatedEventArgs() { }
		public ViewPortResourceActivatedEventArgs(object resource) { Resource = resource; }

		public object Resource { get; set; }
	}

	/// <summary>
	/// IsAllowed starts false, so a drag is refused unless a handler sets it to true.
	/// </summary>
	public class ViewPortResourceActivatingEventArgs : EventArgs
	{
		public object Resource { get; set; }
		public bool IsAllowed { get; set; }
	}

	public class ViewPortViewModel : ViewModel, IDropTarget, IDisposable
	{
		#region Private Fields

		private Rect _position;
		private bool _isEmpty;
		private bool _isSelected;
		private bool _isLocked;
		private bool _isPending;

		private readonly CloseOverlayViewModel _closeOverlay;
		private readonly StatusOverlayViewModel _statusOverlay;
		private readonly LockOverlayViewModel _lockOverlay;

		#endregion

		#region Events

		public event EventHandler<ViewPortResourceActivatingEventArgs> ResourceActivating;

		public event EventHandler<ViewPortResourceActivatedEventArgs> ResourceActivated;

		public event EventHandler StateChanged;

		#endregion

		public ViewPortViewModel()
		{
			OverlayVisibilityController = new OverlayVisibilityController(Domains.CurrentDomain.ResolveService<LayoutAppearanceService>());

			Overlays = new OverlaysViewModel();

			_closeOverlay = new CloseOverlayViewModel();
			_closeOverlay.CloseRequested += OnCloseRequested;
			// Overlays are added in the order close, title, status, lock.
			Overlays.Top.Add(new OverlayPresenterViewModel(OverlayVisibilityController, _closeOverlay));
			Overlays.Top.Add(new OverlayPresenterViewModel(OverlayVisibilityController, new ViewModelTitleOverlayViewModel(this)));

			_statusOverlay = new StatusOverlayViewModel(this);
			Overlays.Top.Add(new OverlayPresenterViewModel(OverlayVisibilityController, _statusOverlay));

			_lockOverlay = new LockOverlayViewModel();
			_lockOverlay.LockToggled += OnLockToggled;
			Overlays.Top.Add(new OverlayPresenterViewModel(OverlayVisibilityController, _lockOverlay));

			// The field starts false, so this assignment runs the setter: it disables the close
			// and lock overlays and recalculates the status overlay.
			IsEmpty = true;
		}

		#region Public Properties

		public OverlayVisibilityController OverlayVisibilityController { get; private set; }

		public OverlaysViewModel Overlays { get; private set; }

		public Rect Position
		{
			get { return _position; }
			set { SetProperty(ref _position, value); }
		}

		public bool IsEmpty
		{
			get { return _isEmpty; }
			set
			{
				if (!SetProperty(ref _isEmpty, value)) return;

				_closeOverlay.OverlayEnabled = !value;
				_lockOverlay.OverlayEnabled = !value;
				UpdateStatusOverlay();
			}
		}

		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				if (!SetProperty(ref _isSelected, value)) return;

				// Selection is passed to the shared controller, which all four overlays consult.
				OverlayVisibilityController.ViewPortActive = value;
			}
		}

		public bool IsLocked
		{
			get { return _isLocked; }
			set
			{
				if (!SetProperty(ref _isLocked, value)) return;

				_lockOverlay.IsLocked = value;
				// Lock changes are the only property changes here that raise StateChanged.
				OnStateChanged();
			}
		}

		public bool IsPending
		{
			get { return _isPending; }
			set
			{
				if (!SetProperty(ref _isPending, value)) return;

				UpdateStatusOverlay();
			}
		}

		public DateTime ChangedAt
		{
			get { return _changedAt; }
			set { SetProperty(ref _changedAt, value); }
		}

		/// <summary>
		/// Stays MinValue until SetChanged or a caller assigns it.
		/// </summary>
		private DateTime _changedAt = DateTime.MinValue;

		public string ChangedBy
		{
			get { return _changedBy; }
			set
			{
				if (!SetProperty(ref _changedBy, value)) return;

				UpdateStatusOverlay();
			}
		}

		/// <summary>
		/// An empty default keeps the status overlay off until a changer is recorded.
		/// </summary>
		private string _changedBy = string.Empty;

		public bool IsSwitchMaximizedChannelsEnabled { get { return false; } }

		#endregion

		#region Serialization

		/// <summary>
		/// Subclasses add their own fields through OnGetViewPortData.
		/// </summary>
		public void GetViewPortData(LayoutViewPort data)
		{
			data.IsLocked = IsLocked;
			OnGetViewPortData(data);
		}

		public void SetPersistentData(DataContractsStorage storage)
		{
			try
			{
				// Restoring IsLocked would otherwise raise StateChanged. The finally block clears
				// the flag even if restoring throws.
				_suppressStateChangedNotifications = true;
				OnSetPersistentData(storage);
			}
			finally
			{
				_suppressStateChangedNotifications = false;
			}
		}

		#endregion

		/// <summary>
		/// Timestamps in UTC. The default empty changer leaves the status overlay driven only by
		/// IsPending.
		/// </summary>
		public void SetChanged(string changedBy = "")
		{
			ChangedAt = DateTime.UtcNow;
			ChangedBy = changedBy;
		}

		#region IDropTarget

		public DragDropEffects? OnCanDrop(object sender, DragEventArgs e)
		{
			// A null result from GetData refuses the drop.
			var obj = e.Data.GetData();
			if (obj == null)
			{
				return null;
			}

			var args = new ViewPortResourceActivatingEventArgs { Resource = obj };
			// With no handlers attached, IsAllowed stays false and the drop is refused.
			OnResourceActivating(args);
			if (!args.IsAllowed)
			{
				return null;
			}

			return DragDropEffects.Copy;
		}

		public void OnDrop(object sender, DragEventArgs e)
		{
			// The drop is not checked again through ResourceActivating; the dragged object is
			// passed on directly.
			var args = new ViewPortResourceActivatedEventArgs { Resource = e.Data.GetData() };
			OnResourceActivated(args);
		}

		#endregion

		#region IDisposable

		public void Dispose()
		{
			Disposing();
		}

		/// <summary>
		/// Base cleanup disposes only the visibility controller.
		/// </summary>
		protected virtual void Disposing()
		{
			OverlayVisibilityController.SafeDispose();
		}

		#endregion

		#region Protected Virtuals

		protected virtual void OnGetViewPortData(LayoutViewPort data)
		{
			data.IsLocked = IsLocked;
		}

		protected virtual void OnSetPersistentData(DataContractsStorage storage)
		{
			var obj = storage.Get<ViewPortExtendedDataContract>();
			// If the storage holds no such contract, IsLocked keeps its current value.
			if (obj == null)
			{
				return;
			}

			IsLocked = obj.IsLocked;
		}

		protected virtual void OnResourceActivating(ViewPortResourceActivatingEventArgs e)
		{
			ResourceActivating?.Invoke(this, e);
		}

		protected virtual void OnResourceActivated(ViewPortResourceActivatedEventArgs e)
		{
			ResourceActivated?.Invoke(this, e);
		}

		protected virtual void OnStateChanged()
		{
			if (_suppressStateChangedNotifications) return;

			StateChanged?.Invoke(this, EventArgs.Empty);
		}

		#endregion

		#region Event Handlers

		private void OnCloseRequested(object sender, EventArgs e)
		{
			// The args carry a null Resource.
			OnResourceActivated(new ViewPortResourceActivatedEventArgs());
		}

		private void OnLockToggled(object sender, EventArgs e)
		{
			IsLocked = !IsLocked;
		}

		#endregion

		#region Private Methods

		private void UpdateStatusOverlay()
		{
			// Enabled only when the view port is not empty and either a change is pending or a
			// changer is recorded. For example, a non-empty port with IsPending false and a
			// non-empty ChangedBy shows it, while an empty port never does.
			_statusOverlay.OverlayEnabled = !IsEmpty && (IsPending
				|| !string.IsNullOrEmpty(ChangedBy));
		}

		#endregion

		/// <summary>
		/// Set only while SetPersistentData runs; checked by OnStateChanged.
		/// </summary>
		private bool _suppressStateChangedNotifications;
	}
}
