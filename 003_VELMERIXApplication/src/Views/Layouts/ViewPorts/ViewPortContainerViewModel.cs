using System;
using System.Collections.Generic;
using System.Windows;
using Quanelin.Serialization;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	/// <summary>
	/// One tile of a layout: it holds the view model of what the tile shows (an empty one at
	/// first), the overlays that view model gives, and the tile's selection and maximization. A
	/// new view model replaces (and disposes) the old one. Dispose empties the tile; a view model
	/// set afterwards shows again.
	/// </summary>
	public class ViewPortContainerViewModel : ViewModel, IDisposable
	{
		private readonly List<OverlayType> _hiddenOverlays = new List<OverlayType>();
		private OverlayVisibilityController _overlayVisibilityController;
		private ViewPortViewModel _viewModel;
		private OverlaysViewModel _overlays;
		private bool _selected;
		private bool _isMaximized;
		private bool _showSelection = true;

		public ViewPortContainerViewModel(LayoutViewModel layout)
		{
			Layout = layout;
			ViewModel = new EmptyViewModel(this);
		}

		public class ViewModelChangedEventArgs : EventArgs
		{
			public ViewModelChangedEventArgs(ViewPortViewModel oldViewModel, ViewPortViewModel newViewModel)
			{
				OldViewModel = oldViewModel;
				NewViewModel = newViewModel;
			}

			public ViewPortViewModel OldViewModel { get; private set; }

			public ViewPortViewModel NewViewModel { get; private set; }
		}

		public event EventHandler<ViewModelChangedEventArgs> ViewModelChanged;

		/// <summary>
		/// The layout of the tile; null for a tile shown alone (a plug-in page).
		/// </summary>
		public LayoutViewModel Layout { get; private set; }

		/// <summary>
		/// The tile's place in its layout, in parts of the whole layout; all of it by default.
		/// </summary>
		public Rect Place { get; set; } = new Rect(0, 0, 1, 1);

		public ViewPortViewModel ViewModel
		{
			get { return _viewModel; }
			set
			{
				if (_viewModel == value)
				{
					return;
				}

				var oldViewModel = _viewModel;
				ReleaseOverlays();
				_viewModel = value;
				if (_viewModel != null)
				{
					_viewModel.IsMaximized = _isMaximized;
					_viewModel.OnSelectedChanged(_selected);
					Overlays = _viewModel.GetOverlays(GetOverlayVisibilityController());
				}
				oldViewModel.SafeDispose();

				RaisePropertyChanged(nameof(ViewModel));
				ViewModelChanged?.Invoke(this, new ViewModelChangedEventArgs(oldViewModel, _viewModel));
			}
		}

		public OverlaysViewModel Overlays
		{
			get { return _overlays; }
			private set { SetProperty(ref _overlays, value); }
		}

		/// <summary>
		/// Selecting a tile makes its active-visible overlays show.
		/// </summary>
		public bool Selected
		{
			get { return _selected; }
			set
			{
				if (!SetProperty(ref _selected, value))
				{
					return;
				}

				if (_overlayVisibilityController != null)
				{
					_overlayVisibilityController.ViewPortActive = value;
				}
				_viewModel?.OnSelectedChanged(value);
			}
		}

		public bool IsMaximized
		{
			get { return _isMaximized; }
			set
			{
				if (!SetProperty(ref _isMaximized, value))
				{
					return;
				}

				if (_viewModel != null)
				{
					_viewModel.IsMaximized = value;
				}
			}
		}

		/// <summary>
		/// Whether the view draws the selection frame of the tile.
		/// </summary>
		public bool ShowSelection
		{
			get { return _showSelection; }
			set { SetProperty(ref _showSelection, value); }
		}

		/// <summary>
		/// The overlays of these types stay hidden in this tile whatever their settings.
		/// </summary>
		public void SetHiddenOverlays(IEnumerable<OverlayType> types)
		{
			_hiddenOverlays.Clear();
			_hiddenOverlays.AddRange(types);
			_overlayVisibilityController?.SetHiddenOverlays(_hiddenOverlays);
		}

		/// <summary>
		/// Shows the resource in the tile, with the persistent data of the view port it replaces
		/// (none when not given). False when there is no resource.
		/// </summary>
		public bool SetResource(IResource resource, DataContractsStorage storage = null)
		{
			if (resource == null)
			{
				return false;
			}

			var viewModel = Layout != null ? Layout.CreateViewPortViewModel(this, resource) : new EmptyViewModel(this);
			viewModel.SetPersistentData(storage ?? new DataContractsStorage());
			ViewModel = viewModel;
			return true;
		}

		public void Dispose()
		{
			ReleaseOverlays();
			_viewModel.SafeDispose();
			_viewModel = null;
			_overlayVisibilityController?.Dispose();
			_overlayVisibilityController = null;
		}

		private OverlayVisibilityController GetOverlayVisibilityController()
		{
			if (_overlayVisibilityController == null)
			{
				_overlayVisibilityController = new OverlayVisibilityController(CurrentDomain.ResolveService<LayoutAppearanceService>())
				{
					ViewPortActive = _selected
				};
				_overlayVisibilityController.SetHiddenOverlays(_hiddenOverlays);
			}

			return _overlayVisibilityController;
		}

		private void ReleaseOverlays()
		{
			if (_overlays == null)
			{
				return;
			}

			foreach (var presenters in new[] { _overlays.Top, _overlays.BelowTop, _overlays.Left, _overlays.Right, _overlays.Center, _overlays.RightPanes, _overlays.Toolbars, _overlays.LeftPanes })
			{
				foreach (var presenter in presenters)
				{
					presenter.Dispose();
				}
			}
			Overlays = null;
		}
	}
}
