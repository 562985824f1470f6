/*
 * Abstract view model for a grid of viewports tied to a PlayerViewModel. A Layout supplies one
 * rectangle and one data source per viewport. ActivateLayout resolves each source through
 * ResourcesService and builds a viewport, using a type-keyed allocator that a subclass registers,
 * or a plain ViewPortViewModel otherwise. Viewports raise events that this class handles to
 * replace, swap or maximize them, and ViewPortManager picks which viewport receives an item
 * activated from outside. Every viewport created here is subscribed to four events, which
 * ReleaseViewPort removes before disposing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Quanelin.DomainResources;
using Ralsavel.Diagnostics;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;
using VELMERIX.Controls.ContextMenuButton;
using Layout = VELMERIX.Application.Services.Resources.Layout;

namespace VELMERIX.Application.Portable
{
	public abstract class PortablePlayerViewModel : ViewModel, IDropTarget, IDisposable
	{
		private readonly ViewPortManager _viewPortManager;
		private readonly PlayerViewModel _playerViewModel;
		private readonly ResourcesService _resourcesService;
		/// <summary>
		/// Layout shown while one viewport fills the grid; it is created once and reused on every
		/// maximize.
		/// </summary>
		private readonly Layout _maximizedLayout = new Layout(null);
		private Layout _layout;
		private ViewPortViewModel _selectedViewPort;
		/// <summary>
		/// Saved state while maximized: the previous layout, the full viewport list, the maximized
		/// viewport and its former rectangle. The layout, list and viewport fields are null when
		/// nothing is maximized.
		/// </summary>
		private Layout _premaximizedLayout;
		private Rect _preMaximizedViewPortPosition;
		private IList<ViewPortViewModel> _premaximiedViewPorts;
		private ViewPortViewModel _premaximizedViewPort;

		private bool _isDisposed;

		/// <summary>
		/// Maps a resource's exact runtime type to a factory; base types are not matched. A factory
		/// may return null to fall back to a plain viewport. The keys also decide which resources
		/// may be activated at all.
		/// </summary>
		protected readonly Dictionary<Type, Func<object, ViewPortViewModel>> ViewPortViewModelAllocators = new Dictionary<Type, Func<object, ViewPortViewModel>>();

		protected PortablePlayerViewModel(PlayerViewModel player)
		{
			_playerViewModel = player;

			_resourcesService = CurrentDomain.ResolveService<ResourcesService>();

			MenuItems = new BindingCollection<ContextAction>();
			ViewPorts = new BindingCollection<ViewPortViewModel>();
			_viewPortManager = new ViewPortManager(ViewPorts);
			// Starts with a single full-size viewport over an empty ViewPortData, so one viewport
			// exists right after construction.
			ActivateLayout(new Layout(null)
			{
				RowCount = 1,
				ColumnCount = 1,
				ViewPorts = new[] { new Rect(0, 0, 1, 1) },
				Sources = new[] {new ViewPortData()},
				Title = Resources.STR_Default_layout
			});
		}

		public PlayerViewModel PlayerViewModel { get { return _playerViewModel; } }

		public BindingCollection<ContextAction> MenuItems { get; private set; }

		public BindingCollection<ViewPortViewModel> ViewPorts { get; private set; }

		public ViewPortViewModel SelectedViewPort { get { return _selectedViewPort; } set { SetProperty(ref _selectedViewPort, value); } }

		public Layout Layout { get { return _layout; } private set { SetProperty(ref _layout, value); } }

		private void ActivateLayout(Layout layout)
		{
			if (layout == null)
				throw new ArgumentNullException();

			// A new layout discards any saved maximize state: the saved viewports that are not
			// shown are released here, the shown ones below.
			if (_premaximiedViewPorts != null)
				ReleaseViewPorts(_premaximiedViewPorts.Where(vp => vp != _premaximizedViewPort));
			_premaximizedViewPort = null;
			_premaximizedLayout = null;
			_premaximiedViewPorts = null;

			Layout = layout;

			var viewPorts = new List<ViewPortViewModel>();
			Trace.Assert(layout.Sources.Length == layout.ViewPorts.Length);
			// Only the first min(sources, rectangles) pairs are used. For example, 4 rectangles
			// and 3 sources give 3 viewports.
			var count = Math.Min(layout.Sources.Length, layout.ViewPorts.Length);
			for (var i = 0; i < count; i++)
			{
				var viewPortPosition = layout.ViewPorts[i];
				var viewPortData = layout.Sources[i];
				var resource = _resourcesService.FindResource(viewPortData);
				var viewPortViewModel = CreateViewPort(resource);
				viewPortViewModel.Position = viewPortPosition;
				viewPortViewModel.SetPersistentData(viewPortData.CustomDataStorage);
				viewPorts.Add(viewPortViewModel);
			}

			// The old viewports are released only after the new ones are built, and just before
			// ViewPorts.Reset installs the new list.
			ReleaseViewPorts(ViewPorts);

			ViewPorts.Reset(viewPorts);
		}

		private ViewPortViewModel CreateViewPort(object resource)
		{
			ViewPortViewModel viewPortViewModel = null;

			// A null resource, or one whose type has no allocator, gets a plain ViewPortViewModel.
			var allocator = resource == null ? null : ViewPortViewModelAllocators.TryGetOrNull(resource.GetType());
			if (allocator != null)
				viewPortViewModel = allocator(resource);

			if (viewPortViewModel == null)
				viewPortViewModel = new ViewPortViewModel();

			viewPortViewModel.ResourceActivating += OnViewPortResourceActivating;
			viewPortViewModel.ResourceActivated += OnViewPortResourceActivated;
			viewPortViewModel.StateChanged += OnViewPortStateChanged;
			viewPortViewModel.MaximizationToggled += OnViewPortMaximizationToggled;
			return viewPortViewModel;
		}

		private void OnViewPortMaximizationToggled(object sender, EventArgs e)
		{
			var viewPort = (ViewPortViewModel)sender;

			// The second toggle restores the grid. The toggling viewport goes back to its saved
			// rectangle and into the saved list's slot of the maximized viewport, so a viewport
			// that replaced it while maximized takes its place.
			if (_premaximizedViewPort != null)
			{
				viewPort.Position = _preMaximizedViewPortPosition;
				var index = _premaximiedViewPorts.IndexOf(_premaximizedViewPort);
				_premaximiedViewPorts[index] = viewPort;

				Layout = _premaximizedLayout;
				ViewPorts.Reset(_premaximiedViewPorts);

				_premaximizedLayout = null;
				_premaximiedViewPorts = null;
				_premaximizedViewPort = null;
			}
			else
			{
				// Maximizing needs a viewport with a source and more than one viewport; otherwise
				// the toggle does nothing.
				if (viewPort.Source != null)
				{
					if (ViewPorts.Count == 1)
						return;

					_premaximizedViewPort = viewPort;
					_premaximizedLayout = Layout;
					_premaximiedViewPorts = new List<ViewPortViewModel>(ViewPorts);
					_preMaximizedViewPortPosition = viewPort.Position;

					Layout = _maximizedLayout;
					viewPort.Position = new Rect(0, 0, 1, 1);
					ViewPorts.Reset(new[] { viewPort });
				}
			}
		}

		private ViewPortViewModel CreateViewPortAt(int index, object resource)
		{
			if (index >= ViewPorts.Count)
				throw new ArgumentException();

			// The new viewport takes the old one's rectangle and its place in the collection.
			// Selection moves to it only when it is not empty. The old viewport is released only
			// after it has left the collection.
			var oldViewPortViewModel = ViewPorts[index];

			var vp = CreateViewPort(resource);
			vp.Position = oldViewPortViewModel.Position;

			ViewPorts[index] = vp;
			if (oldViewPortViewModel.IsSelected && !vp.IsEmpty)
				SelectedViewPort = vp;

			ReleaseViewPort(oldViewPortViewModel);

			return vp;
		}

		private void ReleaseViewPort(ViewPortViewModel vp)
		{
			vp.ResourceActivating -= OnViewPortResourceActivating;
			vp.ResourceActivated -= OnViewPortResourceActivated;
			vp.StateChanged -= OnViewPortStateChanged;
			vp.MaximizationToggled -= OnViewPortMaximizationToggled;
			vp.Dispose();
		}

		private void ReleaseViewPorts(IEnumerable<ViewPortViewModel> viewPorts)
		{
			foreach (var vp in viewPorts)
				ReleaseViewPort(vp);
		}

		private void OnViewPortResourceActivating(object sender, ViewPortResourceActivatingEventArgs e)
		{
			// Activation is allowed for resource types that have an allocator, and for another
			// viewport, which leads to a swap. Any other resource keeps whatever IsAllowed value
			// the caller set.
			if (ViewPortViewModelAllocators.ContainsKey(e.Resource.GetType()))
				e.IsAllowed = true;

			if (e.Resource is ViewPortViewModel)
				e.IsAllowed = true;
		}

		protected virtual void OnViewPortResourceActivated(object sender, ViewPortResourceActivatedEventArgs e)
		{
			// The sender must be a viewport currently in ViewPorts; otherwise this throws
			// InvalidOperationException.
			var index = ViewPorts.IndexOf((ViewPortViewModel)sender);

			if (index < 0)
				throw new InvalidOperationException();

			// Activating a viewport onto another swaps the two; any other resource replaces the
			// target viewport.
			var resourceViewPort = e.Resource as ViewPortViewModel;
			if (resourceViewPort != null)
			{
				var index2 = ViewPorts.IndexOf(resourceViewPort);
				if (index2 < 0)
					throw new InvalidOperationException();

				SwapViewPorts(index, index2);
			}
			else
				CreateViewPortAt(index, e.Resource);
		}

		private void OnViewPortStateChanged(object sender, EventArgs e)
		{
			var viewPort = (ViewPortViewModel)sender;
			var portableViewPort = new LayoutViewPort();
			viewPort.GetViewPortData(portableViewPort);
		}

		private void SwapViewPorts(int index1, int index2)
		{
			if (index1 < 0 || index2 < 0)
				throw new ArgumentException();

			if (index1 >= ViewPorts.Count || index2 >= ViewPorts.Count)
				throw new ArgumentException();

			// Equal indices do nothing, but only after the range checks pass.
			if (index1 == index2)
				return;

			var viewPortModel1 = ViewPorts[index1];
			var viewPortModel2 = ViewPorts[index2];

			ViewPorts[index1] = viewPortModel2;
			ViewPorts[index2] = viewPortModel1;

			// The rectangles are swapped as well, so each list index stays paired with its
			// original rectangle while the two viewports trade places on screen.
			var temp = viewPortModel1.Position;
			viewPortModel1.Position = viewPortModel2.Position;
			viewPortModel2.Position = temp;

			foreach (var index in new[] { index1, index2 })
			{
				var viewPortModel = ViewPorts[index];
				var viewPort = new LayoutViewPort();
				viewPortModel.GetViewPortData(viewPort);
			}
		}

		public DragDropEffects? OnCanDrop(object sender, DragEventArgs e)
		{
			// Only drags carrying a Layout are accepted, as a copy; other data returns null.
			if (!e.Data.HasAnyData(new[] { typeof(Layout) }))
				return null;

			return DragDropEffects.Copy;
		}

		public void OnDrop(object sender, DragEventArgs e)
		{
			// Dropping a Layout replaces the whole grid through ActivateLayout.
			var item = e.Data.GetData<Layout>();
			if (item == null)
				return;

			ActivateLayout(item);
		}

		public void Dispose()
		{
			// A second call returns at once. Saved viewports hidden by maximizing are released
			// here too, because they are not in ViewPorts. The maximized one is in ViewPorts, so
			// it is released only once. The player view model is disposed with this object.
			if (_isDisposed)
				return;

			_isDisposed = true;

			if (_premaximiedViewPorts != null)
				ReleaseViewPorts(_premaximiedViewPorts.Where(vp => vp != _premaximizedViewPort));
			ReleaseViewPorts(ViewPorts);
			_playerViewModel.Dispose();
		}

		/// <summary>
		/// Tries, in order: a Layout replaces the grid; an item already shown only notifies its
		/// viewport; otherwise an allowed item goes to the viewport ViewPortManager picks. Returns
		/// false when the item is not allowed or no viewport is available.
		/// </summary>
		public bool ActivateItem(object item)
		{
			var layout = item as Layout;
			if (layout != null)
			{
				ActivateLayout(layout);
				return true;
			}

			var viewPort = _viewPortManager.GetViewPort(item);
			if (viewPort != null)
			{
				viewPort.Notify();
				return true;
			}

			var activatingEventArgs = new ViewPortResourceActivatingEventArgs {Resource = item};
			OnViewPortResourceActivating(this, activatingEventArgs);
			if (!activatingEventArgs.IsAllowed)
				return false;

			var selectedViewPort = _viewPortManager.GetNextViewPort();
			if (selectedViewPort == null)
				return false;

			// Calls the handler as if the chosen viewport had raised the event. A viewport
			// resource is therefore swapped in, and anything else replaces the chosen viewport.
			OnViewPortResourceActivated(selectedViewPort, new ViewPortResourceActivatedEventArgs
			{
				Resource = item
			});
			return true;
		}
	}
}
