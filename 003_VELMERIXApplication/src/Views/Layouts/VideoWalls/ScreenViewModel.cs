using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using JetBrains.Annotations;
using Garvanex.Maps;
using LayoutViewPort = Quanelin.DomainResources.LayoutViewPort;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.ContextMenuButton;
using VELMERIX.Controls.MVVM;
using Ralsavel.Diagnostics;
using Microsoft.TeamFoundation.MVVM;
using Resource = VELMERIX.Application.Services.Resources.Resource;
using VideoWallScreen = VELMERIX.Application.Services.Resources.VideoWallScreen;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	using ControlPanel = VELMERIX.Application.Services.Resources.ControlPanel;

	/// <summary>
	/// View model for one video wall screen. ViewPorts mirrors the server's current layout. Local
	/// edits are sent to the server and the affected view ports stay pending until the server
	/// echoes the change back.
	/// </summary>
	public class ScreenViewModel : ViewModel, IDropTarget, IVideoWallCommandHandler, IPopupSelectedObject, IDisposable
	{
		/// <summary>
		/// Delay before collected view port state changes are sent to the server (see
		/// OnViewPortStateChanged).
		/// </summary>
		private const int UpdateViewPortsStateDelay = 2; // Seconds

		private readonly ResourcesService _resourcesService;

		private readonly LayoutAppearanceService _layoutAppearanceService;

		private ViewPortViewModel _selectedViewPort;

		private bool _isSequenceRunning;

		private bool _isLayoutPending;

		private Layout _activeLayout;

		private DateTime _changedAt = DateTime.MinValue;

		private string _changedBy = string.Empty;

		private bool _isVideoWallLiveVideoEnabled = true;

		private readonly DeferredDispatcherInvoker _updateViewPortsStateInvoker;

		/// <summary>
		/// Keys are the view ports whose state changed since the last send. The value is always
		/// true and only the key set matters.
		/// </summary>
		private readonly Dictionary<ViewPortViewModel, bool> _dirtyViewPorts = new Dictionary<ViewPortViewModel, bool>();

		private readonly List<ContextAction> _layoutContextActions;

		private readonly List<ContextAction> _layoutSequenceContextAction;

		/// <summary>
		/// Keyed by exact runtime type, so a subclass of one of these types finds no allocator.
		/// Types without an entry get a plain ViewPortViewModel and fail IsResourceValid.
		/// </summary>
		private static readonly Dictionary<Type, Func<object, bool, ViewPortViewModel>> ViewPortViewModelAllocators;

		/// <summary>
		/// Starts at -1 so the first round-robin search begins at index 0.
		/// </summary>
		private int _lastPopupIndex = -1;


		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public ScreenViewModel([NotNull] VideoWallScreen screen)
		{
			_resourcesService = CurrentDomain.ResolveService<ResourcesService>();
			_layoutAppearanceService = CurrentDomain.ResolveService<LayoutAppearanceService>();

			_layoutContextActions = new List<ContextAction>
			{
				new ContextAction
				{
					Title = Resources.STR_VideoWall_SetCurrentLayoutAsStartup,
					Name = "SetStartupLayout",
					ActionCommand = new RelayCommand(OnSetStartupLayout)
				}
			};
			_layoutSequenceContextAction = new List<ContextAction>
			{
				new ContextAction
				{
					Title = Resources.STR_VideoWall_SetCurrentLayoutSequenceAsStartup,
					Name = "SetStartupLayoutSequence",
					ActionCommand = new RelayCommand(OnSetStartupSequence)
				},
				new ContextAction
				{
					Title = Resources.STR_VideoWall_StopLayoutSequence,
					Name = "StopLayoutSequence",
					ActionCommand = new RelayCommand(OnStopLayoutSequence)
				}
			};

			IsVideoWallLiveVideoEnabled = _layoutAppearanceService.IsVideoWallLiveVideoEnabled;

			_layoutAppearanceService.IsVideoWallLiveVideoEnabledChanged += OnIsVideoWallLiveVideoEnabledChanged;

			MenuItems = new BindingCollection<ContextAction>();

			Screen = screen;

			// ViewPorts and MenuItems must exist before subscribing, because the command callbacks
			// index into and reset them.
			ViewPorts = new BindingCollection<ViewPortViewModel>();
			Screen.SubscribeVideoWallCommands(this);

			_updateViewPortsStateInvoker = new DeferredDispatcherInvoker(TimeSpan.FromSeconds(UpdateViewPortsStateDelay), UpdateViewPortsState)
			{ ExtendTimeout = true };
		}

		public VideoWallScreen Screen { get; private set; }

		#region Menus

		/// <summary>
		///     The collection of <see cref="ContextAction" /> objects which
		///     represent the menu of the serialized item.
		/// </summary>
		public BindingCollection<ContextAction> MenuItems { get; private set; }

		#endregion

		#region View Port Properties

		/// <summary>
		///     The collection of <see cref="ViewPortViewModel" /> objects which represent
		///     the view ports to show on the video wall.
		/// </summary>
		public BindingCollection<ViewPortViewModel> ViewPorts { get; private set; }

		/// <summary>
		///     The <see cref="ViewPortViewModel" /> which is currently selected, or
		///     <c>null</c>.
		/// </summary>
		public ViewPortViewModel SelectedViewPort
		{
			get { return _selectedViewPort; }
			set { SetProperty(ref _selectedViewPort, value); }
		}

		#endregion

		#region Layout Properties

		/// <summary>
		///     For VMX it is the way to detect that the layout sequence
		///     is running and to notify the server about it.
		///     <para /> For <see cref="Components.VideoWall" /> this
		///     property is always <c>false</c>.
		/// </summary>
		public bool IsSequenceRunning
		{
			get { return _isSequenceRunning; }
			set { SetProperty(ref _isSequenceRunning, value); }
		}

		/// <summary>
		///     For VMX it is the way to detect that the popup action
		///     has been sent to server and to wait for reaction.
		///     <para /> For <see cref="Components.VideoWall" /> it
		///     signalized that the layout has been sent to the server
		///     by one or another method.
		/// </summary>
		public bool IsLayoutPending
		{
			get { return _isLayoutPending; }
			set { SetProperty(ref _isLayoutPending, value); }
		}

		#endregion

		#region Update Status Properties

		/// <summary>
		///     The last layout update time of the view port.
		/// </summary>
		public DateTime ChangedAt
		{
			get { return _changedAt; }
			set { SetProperty(ref _changedAt, value); }
		}

		/// <summary>
		///     The last layout update data source of the view port.
		/// </summary>
		public string ChangedBy
		{
			get { return _changedBy; }
			set { SetProperty(ref _changedBy, value); }
		}

		#endregion

		/// <summary>
		///     Determine if video wall streaming is enabled for VMX client
		/// </summary>
		public bool IsVideoWallLiveVideoEnabled
		{
			get { return _isVideoWallLiveVideoEnabled; }
			set
			{
				// Writes back to the shared service only on a real change. The service's change
				// event then rebuilds the view ports with the new flag.
				if(SetProperty(ref _isVideoWallLiveVideoEnabled, value))
					_layoutAppearanceService.IsVideoWallLiveVideoEnabled = _isVideoWallLiveVideoEnabled;
			}
		}


		#region IDropTarget Members

		public DragDropEffects? OnCanDrop(object sender, DragEventArgs e)
		{
			// Only layouts, sequences and visual groups can be dropped here. Null refuses the
			// drop.
			return e.Data.HasAnyData(typeof(Layout), typeof(LayoutSequence), typeof(VisualGroup))
				? DragDropEffects.Copy
				: (DragDropEffects?)null;
		}

		public void OnDrop(object sender, DragEventArgs e)
		{
			PopupObject(e.Data.GetData(), new MediaPopupArgs());
		}

		#endregion


		/// <summary>
		/// Server callback. A null layout keeps the current view ports but still clears the pending
		/// flag, stamps the change and switches the menu between sequence and layout actions.
		/// </summary>
		public void OnLayoutUpdated(Layout layout, bool sequenceRunning, string initiator)
		{
			_activeLayout = layout;
			if(_activeLayout != null) ActivateLayout();

			IsSequenceRunning = sequenceRunning;
			IsLayoutPending = false;

			// UTC, because StatusControl measures its highlight window against DateTime.UtcNow.
			ChangedAt = DateTime.UtcNow;
			ChangedBy = initiator;

			MenuItems.Reset(sequenceRunning ? _layoutSequenceContextAction : _layoutContextActions);
		}

		/// <summary>
		/// An index past the end means the local layout is out of sync. It is asserted and ignored.
		/// </summary>
		public void OnLayoutViewPortUpdated(int index, ViewPortData data, string initiator)
		{
			if(index >= ViewPorts.Count)
			{
				Trace.Assert(false);
				return;
			}

			var vp = ViewPorts[index];

			// We can't selectively update the view port, because the resource of
			// it might have been changed (i.e. RecreateViewPortAt). However, we can 
			// do it only if the source is the same, i.e resoure identifier and name 
			// didn't change.
			if(!CompareResource(vp, data))
			{
				vp = CreateViewPortAt(index, _resourcesService.FindResource(data));
			}

			vp.SetPersistentData(data.CustomDataStorage);
			vp.IsPending = false;
			vp.SetChanged(initiator);

			// The server's data now stands, so any unsent local change for this view port is
			// dropped instead of being sent over it.
			_dirtyViewPorts.Remove(vp);
		}

		/// <summary>
		/// Single resources go to one view port and sequences go straight to the server. Groups and
		/// layouts replace the whole local layout, which stays pending until OnLayoutUpdated.
		/// Anything else is ignored.
		/// </summary>
		public void PopupObject(object item, MediaPopupArgs args)
		{
			if(item is Map || item is Channel || item is ControlPanel || item is ClientWebPage)
			{
				PopupViewPortResource(item);
				return;
			}

			// Sequences are unmodifyable, can just send them without construction
			var sequence = item as LayoutSequence;
			if(sequence != null)
			{
				Screen.SendLayoutSequenceAsync(sequence);
				return;
			}

			// Layout is a specific case, we need to modify and store it. Because we'll
			// definitely lose the link. But a VisualGroup might be used several times.
			var group = item as VisualGroup;
			if(group != null)
			{
				// A new Layout is built on every popup, so the same group can be popped up
				// repeatedly.
				item = LayoutFactory.CreateLayout(group);
			}

			// The layout might be replaced with an VisualGroup.
			// Because the client is supposed to work with VisualGroup's
			var layout = item as Layout;
			if(layout == null) return;
			

			_activeLayout = layout;

			// Shown locally right away. IsLayoutPending is cleared by OnLayoutUpdated.
			ActivateLayout();

			IsLayoutPending = true;
			Screen.PopupResourceAsync(_activeLayout);
		}


		/// <summary>
		/// Order matters: the pending state must be flushed while Screen is still set. Screen is
		/// then nulled to mark disposal, and the view ports are released last.
		/// </summary>
		public void Dispose()
		{
			// We might have been disposed more than once 
			if(Screen == null) return;

			// Unsubscribe the events
			_layoutAppearanceService.IsVideoWallLiveVideoEnabledChanged -= OnIsVideoWallLiveVideoEnabledChanged;

			// Finish the invoker and save data changes
			_updateViewPortsStateInvoker.CancelDeferredInvoke();
			UpdateViewPortsState();

			// Unregister in the background
			Screen.UnsubscribeVideoWallCommands(this);
			Screen = null;

			ReleaseViewPorts(ViewPorts);
		}


		private void PopupViewPortResource([NotNull] object item)
		{
			if(!(item is Map) && !(item is Channel) && !(item is ControlPanel) && !(item is ClientWebPage))
				return;

			// Map, Channel or Control Panel is handled in another special way.
			// It's attached to the first empty view port.

			var resource = (Resource)item;
			if(!IsResourceValid(resource)) return;

			// An empty view port wins. Otherwise the view ports are cycled round-robin, starting
			// after the last popup target and skipping locked ones.
			ViewPortViewModel viewPort = ViewPorts.FirstOrDefault(vp => vp.IsEmpty);
			if(viewPort == null)
			{
				// Otherwise locked view ports hinder popups enough to disable it when all view ports are locked 
				if(ViewPorts.All(p => p.IsLocked)) 
					return;

				// With no view ports at all, All() above is true and we returned already, so the
				// modulo below never divides by zero.
				for(int i = 0; i < ViewPorts.Count; i++)
				{
					// Example: with 4 view ports, _lastPopupIndex 1 and index 2 locked, index 2 is
					// tried first and then index 3 is chosen.
					int vpIndex = (_lastPopupIndex + 1 + i)% ViewPorts.Count;
					viewPort = ViewPorts[vpIndex];

					if(!viewPort.IsLocked) break;
				}
			}

			if(viewPort == null) return;

			int index = ViewPorts.IndexOf(viewPort);
			// The local view model is replaced and marked pending before the server answers.
			CreateViewPortAt(index, resource).IsPending = true;

			// Server will move the layout one more time
			Screen.SetViewPortAsync(index, resource, false);

			// Implementation of round robin view port for map, control panel, channel
			// to avoid overload of the current view port when choosing the new item
			// from the tree after moving the video wall.

			_lastPopupIndex = index;
		}

		/// <summary>
		/// Rejects resources of another server and types without an allocator. Null throws.
		/// </summary>
		private bool IsResourceValid([NotNull] Resource resource)
		{
			if(resource == null) throw new ArgumentNullException(nameof(resource));

			// Otherwise the server just sends the error on call
			if(Screen.ServerIdentifier != resource.ServerIdentifier)
			{
				// Just don't show an alert, it will be useless...
				return false;
			}

			if(ViewPortViewModelAllocators.ContainsKey(resource.GetType())) return true;

			return false;
		}

		/// <summary>
		/// Rebuilds every view port view model from _activeLayout. Throws if there is no active
		/// layout.
		/// </summary>
		private void ActivateLayout()
		{
			if(_activeLayout == null) throw new ArgumentNullException();

			var viewPortsView = new List<ViewPortViewModel>();

			Trace.Assert(_activeLayout.Sources.Length == _activeLayout.ViewPorts.Length);
			// If the counts differ, the extra entries of the longer array are ignored.
			int viewPorts = Math.Min(_activeLayout.Sources.Length, _activeLayout.ViewPorts.Length);
			for(int i = 0; i < viewPorts; i++)
			{
				// Note: layout has to be first, because to store the view port data
				// it should already know the sizes, because they are saved in layout.

				var viewPortSize = _activeLayout.ViewPorts[i];
				var viewPortData = _activeLayout.Sources[i];
				var resource = _resourcesService.FindResource(viewPortData);

				var viewPort = CreateViewPort(resource);

				viewPort.Position = viewPortSize;
				viewPort.SetPersistentData(viewPortData.CustomDataStorage);

				viewPortsView.Add(viewPort);
			}

			// Dispose the omitted view ports
			ReleaseViewPorts(this.ViewPorts);

			// Activate new view ports
			ViewPorts.Reset(viewPortsView);
		}

		/// <summary>
		/// A null or unregistered resource yields a plain ViewPortViewModel. The three handlers
		/// attached here must be detached in ReleaseViewPort.
		/// </summary>
		private ViewPortViewModel CreateViewPort(object resource)
		{
			ViewPortViewModel viewPort = null;

			var viewModelAllocator = resource != null 
				? ViewPortViewModelAllocators.TryGetOrNull(resource.GetType()) 
				: null;

			if(viewModelAllocator != null)
			{
				viewPort = viewModelAllocator(resource, IsVideoWallLiveVideoEnabled);
			}

			// The default simple view port to store the resource
			if(viewPort == null) viewPort = new ViewPortViewModel();

			viewPort.ResourceActivating += OnViewPortResourceActivating;
			viewPort.ResourceActivated += OnViewPortResourceActivated;
			viewPort.StateChanged += OnViewPortStateChanged;
			return viewPort;
		}

		/// <summary>
		/// Keeps the old position. Selection moves to the new view port only when it is not empty.
		/// The index must be below Count.
		/// </summary>
		private ViewPortViewModel CreateViewPortAt(int index, [CanBeNull] object resource)
		{
			if(index >= ViewPorts.Count)
				throw new ArgumentException();

			ViewPortViewModel oldVp = ViewPorts[index];

			// Create the view port where the size and data stays the same
			ViewPortViewModel newVp = CreateViewPort(resource);
			newVp.Position = oldVp.Position;

			ViewPorts[index] = newVp;

			if(oldVp.IsSelected && !newVp.IsEmpty) SelectedViewPort = newVp;

			// Releasing happens after adding - magic...
			ReleaseViewPort(oldVp);

			return newVp;
		}

		private void ReleaseViewPort(ViewPortViewModel vp)
		{
			// A released view port must not be sent later, since UpdateViewPortsState could no
			// longer find its index.
			_dirtyViewPorts.Remove(vp);

			// The UnregisterResourcePosted can interfere
			// the process and reset two view ports
			vp.ResourceActivating -= OnViewPortResourceActivating;
			vp.ResourceActivated -= OnViewPortResourceActivated;

			vp.StateChanged -= OnViewPortStateChanged;

			vp.Dispose();
		}

		private void ReleaseViewPorts(IEnumerable<ViewPortViewModel> viewPorts)
		{
			foreach (ViewPortViewModel vp in viewPorts)
			{
				ReleaseViewPort(vp);
			}
		}


		/// <summary>
		/// A resource from another server is always denied. Registered resource types, other view
		/// ports (swap) and visual groups are allowed. Other types keep whatever IsAllowed the
		/// caller set.
		/// </summary>
		private void OnViewPortResourceActivating(object sender, ViewPortResourceActivatingEventArgs e)
		{
			var res = e.Resource as Resource;
			if(res != null && Screen.ServerIdentifier != res.ServerIdentifier)
			{
				// Other server objects - layout doesn't support it...
				e.IsAllowed = false; return;
			}

			if(ViewPortViewModelAllocators.ContainsKey(e.Resource.GetType()))
			{
				e.IsAllowed = true;
			}

			if(e.Resource is ViewPortViewModel)
			{
				e.IsAllowed = true;
			}

			if(e.Resource is VisualGroup)
			{
				e.IsAllowed = true;
			}
		}

		/// <summary>
		/// The sender must be one of ViewPorts. Another view port dropped here swaps the two, and a
		/// visual group replaces the whole layout. Any other resource replaces this view port and
		/// is sent to the server.
		/// </summary>
		private void OnViewPortResourceActivated(object sender, ViewPortResourceActivatedEventArgs e)
		{
			int index = ViewPorts.IndexOf((ViewPortViewModel)sender);

			if(index < 0) throw new InvalidOperationException();

			var viewPort = e.Resource as ViewPortViewModel;
			if(viewPort != null)
			{
				int otherIndex = ViewPorts.IndexOf(viewPort);

				if(otherIndex < 0) throw new InvalidOperationException();

				SwapViewPorts(index, otherIndex);

				return;
			}

			var group = e.Resource as VisualGroup;
			if(group != null)
			{
				PopupObject(group, MediaPopupArgs.Empty);
				return;
			}

			CreateViewPortAt(index, e.Resource).IsPending = true;

			Screen.SetViewPortAsync(index, (IResource)e.Resource, false);
		}

		private void OnViewPortStateChanged(object sender, EventArgs e)
		{
			// Setting by key collapses repeated changes of one view port into a single send.
			_dirtyViewPorts[(ViewPortViewModel)sender] = true;

			// Invoke with delay to avoid continual state update
			_updateViewPortsStateInvoker.BeginDeferredInvoke();
		}

		/// <summary>
		/// Each dirty view port is sent at its current index, which may have changed since it was
		/// marked.
		/// </summary>
		private void UpdateViewPortsState()
		{
			foreach(var vp in _dirtyViewPorts.Keys)
			{
				// Be careful, the View Port might be standing in other index
				int index = ViewPorts.IndexOf(vp);

				if(index < 0)
				{
					Trace.Assert(false);
					continue;
				}

				var data = new LayoutViewPort();
				vp.GetViewPortData(data);

				// No information about view port positions,
				// We should update it and set pending state
				Screen.SetViewPortAsync(index, data);
				vp.IsPending = true;
			}

			// Cleared after the loop, because modifying the dictionary while enumerating its keys
			// would throw.
			_dirtyViewPorts.Clear();
		}


		// Implementation for external command to swap the view ports
		// so the user will be able to think that it's video wall only.
		private void SwapViewPorts(int index1, int index2)
		{
			if(index1 < 0 || index2 < 0) throw new ArgumentException();
			if(index1 >= ViewPorts.Count || index2 >= ViewPorts.Count) throw new ArgumentException();
			if(index1 == index2) return;

			var vp1 = ViewPorts[index1];
			var vp2 = ViewPorts[index2];

			// Swapping the objects stored in memory, not just rectangles
			ViewPorts[index1] = vp2;
			ViewPorts[index2] = vp1;

			// Swapping rectangles so the objects are in the same places
			Rect tempRect = vp1.Position;
			vp1.Position = vp2.Position;
			vp2.Position = tempRect;

			// Notify the server about view port updates,
			// start displaying the pending state
			foreach(int index in new[] { index1, index2 })
			{
				var vp = ViewPorts[index];

				var data = new LayoutViewPort();
				vp.GetViewPortData(data);

				Screen.SetViewPortAsync(index, data);
				vp.IsPending = true;
			}
		}


		private void OnSetStartupLayout()
		{
			Screen.SaveCurrentStateAsStartupAsync();
		}

		private void OnSetStartupSequence()
		{
			Screen.SaveCurrentStateAsStartupAsync();
		}

		private void OnStopLayoutSequence()
		{
			Screen.StopLayoutSequenceAsync();
		}


		/// <summary>
		/// Determine if liveVideo change layout in runtime, to redraw viewports.
		/// </summary>
		private void OnIsVideoWallLiveVideoEnabledChanged(object sender, EventArgs e)
		{
			// Refresh video walls
			if(_activeLayout != null) ActivateLayout();
		}


		#region Static: ViewPortViewModel allocators hash

		static ScreenViewModel()
		{
			ViewPortViewModelAllocators = new Dictionary<Type, Func<object, bool, ViewPortViewModel>>();
			ViewPortViewModelAllocators[typeof(Channel)] = (res, isVideoWallLiveVideoEnabled) => new LiveViewPortViewModel((Channel) res, isVideoWallLiveVideoEnabled);
			ViewPortViewModelAllocators[typeof(Map)] = (res, isVideoWallLiveVideoEnabled) => new MapViewPortViewModel((Map) res, isVideoWallLiveVideoEnabled);
			ViewPortViewModelAllocators[typeof(ControlPanel)] = (res, isVideoWallLiveVideoEnabled) => new ControlPanelViewPortViewModel((ControlPanel) res, isVideoWallLiveVideoEnabled);
			ViewPortViewModelAllocators[typeof(ClientWebPage)] = (res, isVideoWallLiveVideoEnabled) => new ClientWebPageViewPortViewModel((ClientWebPage)res, isVideoWallLiveVideoEnabled);
		}

		#endregion


		#region Helper

		private static Resource GetResource(ViewPortViewModel vp)
		{
			var res = vp as ResourceViewPortViewModel;
			return res == null ? null : res.Resource;
		}

		private static bool CompareResource(ViewPortViewModel vp, ViewPortData data)
		{
			var resource = GetResource(vp);
			return data.IsSameSource(resource);
		}

		#endregion
	}
}
