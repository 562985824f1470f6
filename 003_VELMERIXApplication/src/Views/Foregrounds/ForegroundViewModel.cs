using System;
using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Notifications;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Panes;
using VELMERIX.Common;
using VELMERIX.Controls.ContextMenuButton;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Foregrounds
{
	/// <summary>
	/// One tab of a frame (live, playback, events, reports, a plug-in page, ...): its title and
	/// icon in the foreground menu, the view model it shows, and the panes shown beside it.
	/// </summary>
	public class ForegroundViewModel : ViewModel, IDisposable
	{
		private object _viewModel;
		private string _icon;
		private bool _isVisible;
		private readonly bool _overlayVisible;
		private IResource _resource;
		private NotificationItem _lastCriticalNotification;
		private bool _disposed;

		public ForegroundViewModel(ForegroundsViewModel owner, OverlayType overlayType)
		{
			Owner = owner;
			OverlayType = overlayType;
			// Read once, as a pane reads its own; a tab of no overlay type always shows.
			_overlayVisible = overlayType == OverlayType.Undefined || CurrentDomain.ResolveService<LayoutAppearanceService>().GetAppearanceEnabled(overlayType);
			Panes = new BindingCollection<PaneViewModel>();
			ContextMenuItems = new BindingCollection<ContextAction>();
			ActivateCommand = new RelayCommand(p => Owner.Active = this);
			GenerateContextMenuItemsCommand = new RelayCommand(OnGenerateContextMenuItems);
		}

		public ForegroundsViewModel Owner { get; }

		/// <summary>
		/// The overlay that shows or hides this tab in the foreground menu.
		/// </summary>
		public OverlayType OverlayType { get; }

		public object ViewModel
		{
			get { return _viewModel; }
			set { SetProperty(ref _viewModel, value, nameof(ViewModel)); }
		}

		/// <summary>
		/// The key of the icon resource of the theme.
		/// </summary>
		public string Icon
		{
			get { return _icon; }
			set { SetProperty(ref _icon, value, nameof(Icon)); }
		}

		/// <summary>
		/// Whether the tab shows in the foreground menu: its flag, unless the administrator hides
		/// its overlay type.
		/// </summary>
		public bool IsVisible
		{
			get { return _isVisible && _overlayVisible; }
			set { SetProperty(ref _isVisible, value, nameof(IsVisible)); }
		}

		/// <summary>
		/// The resource the tab was made for (a plug-in page or group), whose title the tab shows;
		/// null for the built-in tabs.
		/// </summary>
		public IResource Resource
		{
			get { return _resource; }
			set
			{
				if (SetProperty(ref _resource, value, nameof(Resource)))
					SetTitleSource(value as Resource, x => x.Title);
			}
		}

		/// <summary>
		/// The last critical notification of the tab's view, shown on its tab.
		/// </summary>
		public NotificationItem LastCriticalNotification
		{
			get { return _lastCriticalNotification; }
			set { SetProperty(ref _lastCriticalNotification, value, nameof(LastCriticalNotification)); }
		}

		/// <summary>
		/// Whether the tab offers a context menu (a plug-in group's pages).
		/// </summary>
		public bool HasContextMenu { get; set; }

		public bool IsActive => Owner.Active == this;

		/// <summary>
		/// The panes shown beside the tab while it is active.
		/// </summary>
		public BindingCollection<PaneViewModel> Panes { get; }

		public BindingCollection<ContextAction> ContextMenuItems { get; }

		public ICommand ActivateCommand { get; }

		/// <summary>
		/// Fills ContextMenuItems just before the tab's context menu opens.
		/// </summary>
		public ICommand GenerateContextMenuItemsCommand { get; }

		/// <summary>
		/// Hands an item (dropped on the tab, or opened from outside) to the tab's view.
		/// </summary>
		public virtual void OnProcessItem(object item)
		{
		}

		internal void Activate(object parameters)
		{
			RaisePropertyChanged(nameof(IsActive));
			OnActivated(parameters);
		}

		internal void Deactivate()
		{
			RaisePropertyChanged(nameof(IsActive));
			OnDeactivated();
		}

		protected virtual void OnActivated(object parameters)
		{
		}

		protected virtual void OnDeactivated()
		{
		}

		protected virtual BindingCollection<ContextAction> GetContextMenuActions()
		{
			return new BindingCollection<ContextAction>();
		}

		public void Dispose()
		{
			if (_disposed)
				return;
			_disposed = true;

			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		private void OnGenerateContextMenuItems(object parameter)
		{
			ContextMenuItems.Clear();
			ContextMenuItems.AddRange(GetContextMenuActions());
		}
	}
}
