using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;
using Quanelin;
using Quanelin.DomainResources;
using Quanelin.Serialization;
using Microsoft.TeamFoundation.MVVM;
using System;
using System.Windows;
using System.Windows.Input;

namespace VELMERIX.Application.Portable
{
    /// <summary>
    /// ViewModel instance.
    /// </summary>
    public class ViewPortViewModel : ViewModel, IDropTarget, IDisposable
    {
        private readonly CloseOverlayViewModel _closeOverlay;
        private readonly LockOverlayViewModel _lockOverlay;
        private bool _isEmpty;
        private bool _isLocked;
        private bool _isSelected;
        private Rect _position;
        private bool _suppressStateChangedNotifications;
        private bool _isNotifying;

        public ViewPortViewModel()
        {
            OverlayVisibilityController = new OverlayVisibilityController(CurrentDomain.ResolveService<LayoutAppearanceService>());
            Overlays = new OverlaysViewModel();

            _closeOverlay = new CloseOverlayViewModel();
            _closeOverlay.CloseRequested += OnCloseRequested;
            // Top overlays are added in this order: close, title, lock.
            Overlays.Top.Add(new OverlayPresenterViewModel(OverlayVisibilityController, _closeOverlay));
            Overlays.Top.Add(new OverlayPresenterViewModel(OverlayVisibilityController, new ViewModelTitleOverlayViewModel(this)));

            _lockOverlay = new LockOverlayViewModel();
            _lockOverlay.LockToggled += OnLockToggled;
            Overlays.Top.Add(new OverlayPresenterViewModel(OverlayVisibilityController, _lockOverlay));

            // The field starts false, so this assignment takes effect and disables the close and
            // lock overlays. It must run after both overlays are created.
            IsEmpty = true;
            ToggleMaximizationCommand = new RelayCommand(OnMaximizationToggled);
        }

        /// <summary>
        ///     Overlay visibility controller
        /// </summary>
        public OverlayVisibilityController OverlayVisibilityController { get; private set; }

        /// <summary>
        ///     Overlays container  
        /// </summary>
        public OverlaysViewModel Overlays { get; private set; }

        public ICommand ToggleMaximizationCommand { get; private set; }

        /// <summary>
        ///     Currently loaded resource
        /// </summary>
        public virtual object Source { get { return null; } }

        /// <summary>
        ///     Viewport position within viewmodel. Location does not really NECESSARILY need to be a part of ViewModel 
        ///     (based on new Layout mechanism), but thus far this hasn't changed...
        /// </summary>
        public Rect Position
        {
            get { return _position; }
            set { SetProperty(ref _position, value); }
        }

        /// <summary>
        ///     Boolean indicating whether viewport is empty
        /// </summary>
        public bool IsEmpty
        {
            get { return _isEmpty; }
            set
            {
                // Overlays are touched only when the value actually changes.
                if (!SetProperty(ref _isEmpty, value))
                    return;
                // An empty viewport offers neither close nor lock.
                _closeOverlay.OverlayEnabled = !value;
                _lockOverlay.OverlayEnabled = !value;
            }
        }

        /// <summary>
        ///     Boolean indicating whether viewport is active
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (!SetProperty(ref _isSelected, value))
                    return;
                // The visibility controller is told whether this viewport is active before
                // subclasses react.
                OverlayVisibilityController.ViewPortActive = value;
                OnSelectedChanged(value);
            }
        }

        /// <summary>
        ///     Method is called when IsSelected state changed.
        /// </summary>
        /// <param name="value"></param>
        protected virtual void OnSelectedChanged(bool value) { }

        /// <summary>
        ///     Boolean indicating whether viewport is locked (when locked, cannot be replaced by d&d)
        /// </summary>
        public bool IsLocked
        {
            get { return _isLocked; }
            set
            {
                if (!SetProperty(ref _isLocked, value))
                    return;
                _lockOverlay.IsLocked = value;
                // Lock changes raise StateChanged, except while persistent data is being restored.
                OnStateChanged();
            }
        }

        /// <summary>
        ///     Boolean indicating whether viewport is notifying user of some important event (or when false cancelling previous notification)
        /// </summary>
        public bool IsNotifying
        {
            get { return _isNotifying; }
            private set { SetProperty(ref _isNotifying, value); }
        }

        /// <summary>
        /// Raises two change notifications in a row so bindings see a pulse; the stored value
        /// always ends false.
        /// </summary>
        public void Notify()
        {
            IsNotifying = true;
            IsNotifying = false;
        }

        /// <summary>
        /// Cleanup goes through Disposing, so subclasses extend it by overriding that method.
        /// </summary>
        public void Dispose()
        {
            Disposing();
        }

        /// <summary>
        ///     Invoked when one or more aspects of resource activation is pending. Use to decide whether resource activation is allowed.
        ///     Active only when this functionality is implemented, might not invoke reliably in all situations (mixed pool, drag&drop)
        /// </summary>
        public event EventHandler<ViewPortResourceActivatingEventArgs> ResourceActivating;

        /// <summary>
        ///     Invoked when resource is activated from within viewport. Use to (passively) track selected resource. 
        ///     Due to the lack of activation behaviour, active only during dragdrop events (mixed pool or external drop)
        /// </summary>
        public event EventHandler<ViewPortResourceActivatedEventArgs> ResourceActivated;

        /// <summary>
        ///     Raised if internal state of viewport changes. Currently active only when IsLocked property value is toggled.
        /// </summary>
        public event EventHandler StateChanged;

        /// <summary>
        ///     Raised when maximization is requested.
        /// </summary>
        public event EventHandler MaximizationToggled;

        public void GetViewPortData(LayoutViewPort data)
        {
            data.IsLocked = IsLocked;
            OnGetViewPortData(data);
        }

        /// <summary>
        /// StateChanged is suppressed while restoring; finally clears the flag even if
        /// OnSetPersistentData throws.
        /// </summary>
        public void SetPersistentData(DataContractsStorage storage)
        {
            try
            {
                _suppressStateChangedNotifications = true;
                OnSetPersistentData(storage);
            }
            finally
            {
                _suppressStateChangedNotifications = false;
            }
        }

        #region Protected Members

        /// <summary>
        /// Overrides should call base so the overlay visibility controller is disposed.
        /// </summary>
        protected virtual void Disposing()
        {
            OverlayVisibilityController.SafeDispose();
        }
        /// <summary>
        ///     Obtains view port data required for saving and restoring layouts at next application start
        /// </summary>
        /// <param name="data">Data container where data is to be persisted</param>
        protected virtual void OnGetViewPortData(LayoutViewPort data)
        {
            data.IsLocked = IsLocked;
        }

        /// <summary>
        ///     Sets view port persistent data in its proper manner.
        /// </summary>
        /// <param name="storage">Data storage object</param>
        protected virtual void OnSetPersistentData(DataContractsStorage storage)
        {
            var extendedData = storage.Get<ViewPortExtendedDataContract>();
            // Storage without the extended contract leaves IsLocked unchanged.
            if (extendedData == null)
                return;
            IsLocked = extendedData.IsLocked;
        }

        /// <summary>
        ///     Generic event emitter for potential resource activation events. 
        /// </summary>
        /// <param name="e">Event arguments to be emitted</param>		
        protected virtual void OnResourceActivating(ViewPortResourceActivatingEventArgs e)
        {
            if (ResourceActivating != null)
                ResourceActivating(this, e);
        }

        /// <summary>
        ///     Generic event emitter for resource activation events. 
        /// </summary>
        /// <param name="e">Event arguments to be emitted</param>		
        protected virtual void OnResourceActivated(ViewPortResourceActivatedEventArgs e)
        {
            if (ResourceActivated != null)
                ResourceActivated(this, e);
        }

        /// <summary>
        ///     Notifies about a state change. At their discretion, can be invoked explicitly by implementing class
        ///     if it changes it internal state.
        /// </summary>
        protected virtual void OnStateChanged()
        {
            if (_suppressStateChangedNotifications)
                return;
            if (StateChanged != null)
                StateChanged(this, EventArgs.Empty);
        }

        #endregion

        private void OnCloseRequested(object sender, EventArgs e)
        {
            // A close is reported as an activation whose Resource is null.
            OnResourceActivated(new ViewPortResourceActivatedEventArgs());
        }

        private void OnLockToggled(object sender, EventArgs e)
        {
            IsLocked = !IsLocked;
        }

        public DragDropEffects? OnCanDrop(object sender, DragEventArgs e)
        {
            // Drag data that yields no resource is refused.
            var resource = e.Data.GetData();
            if (resource == null)
                return null;
            var args = new ViewPortResourceActivatingEventArgs { Resource = resource };
            OnResourceActivating(args);
            // With no ResourceActivating handlers IsAllowed stays false and the drop is refused.
            if (!args.IsAllowed)
                return null;
            // Accepted drops use Copy, so the dragged item stays in its source.
            return DragDropEffects.Copy;
        }

        public void OnDrop(object sender, DragEventArgs e)
        {
            var args = new ViewPortResourceActivatedEventArgs { Resource = e.Data.GetData() };
            OnResourceActivated(args);
        }

        protected virtual void OnMaximizationToggled()
        {
            // The handler is copied to a local so an unsubscribe between the check and the call
            // cannot null it.
            var handler = MaximizationToggled;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
