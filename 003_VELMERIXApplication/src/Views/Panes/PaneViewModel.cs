/*
 * Base for side panel panes. It resolves the resources, window and layout appearance services when
 * constructed. It forwards filter text to the derived class's binding source and exposes that
 * source's nodes as Items. Its visibility combines a settable flag with an overlay setting that is
 * read once. PanesViewModel listens to IsVisibleChanged to keep its items in step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Services.Windows.VideoWall;
using VELMERIX.Common;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Panes
{
	public abstract class PaneViewModel : ViewModel
	{
		protected readonly ResourcesService ResourcesService;

		protected readonly WindowService WindowService;

		protected MultiSourceBindingSource BindingSource;

		private string _filter;

		private bool _isVisible;

		/// <summary>
		/// Fixed at construction: true when the layout appearance mode for this pane's overlay type
		/// is anything but the default value.
		/// </summary>
		public bool OverlayVisible { get; private set; }

		public Guid Purpose { get; private set; }

		public string Filter
		{
			get
			{
				return _filter;
			}
			set
			{
				// Forwarded only when the value actually changes and a binding source exists.
				if (SetProperty(ref _filter, value, "Filter") && BindingSource != null)
				{
					BindingSource.SetFilter(_filter);
				}
			}
		}

		public ObservableCollection<DataNode> Items => BindingSource.Collection;

		protected List<VideoWallViewModel> VideoWallsCollection
		{
			get
			{
				// Rebuilt on every read: connected servers ordered by title, then each server's
				// walls, wrapped around clones and ordered by title within that server. Servers
				// titled B and A give A's walls first, then B's.
				List<Server> list = (from x in ResourcesService.Servers.Where((Server s) => s.IsConnected)
					orderby x.Title
					select x).ToList();
				List<VideoWallViewModel> list2 = new List<VideoWallViewModel>();
				foreach (Server item in list)
				{
					list2.AddRange((from x in item.VideoWalls.Select((VideoWall x) => new VideoWallViewModel(x.Clone()))
						orderby x.Title
						select x).ToList());
				}
				return list2;
			}
		}

		public bool IsVisible
		{
			get
			{
				// True only when both the pane flag and the overlay setting are on.
				if (_isVisible)
				{
					return OverlayVisible;
				}
				return false;
			}
			set
			{
				// The event fires only when the flag changes; OverlayVisible never changes after
				// construction.
				if (value != _isVisible)
				{
					_isVisible = value;
					OnIsVisibleChanged();
				}
			}
		}

		public event EventHandler IsVisibleChanged;

		protected PaneViewModel(OverlayType type, Guid purpose)
		{
			LayoutAppearanceService layoutAppearanceService = CurrentDomain.ResolveService<LayoutAppearanceService>();
			OverlayVisible = layoutAppearanceService.GetOverlayVisibilityMode(type) != default(OverlayVisibilityMode);
			ResourcesService = CurrentDomain.ResolveService<ResourcesService>();
			WindowService = CurrentDomain.ResolveService<WindowService>();
			Purpose = purpose;
		}

		protected virtual void OnIsVisibleChanged()
		{
			if (this.IsVisibleChanged != null)
			{
				this.IsVisibleChanged(this, EventArgs.Empty);
			}
		}
	}
}
