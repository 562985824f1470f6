/*
 * Pane that lists video walls as a tree of servers, their walls and each wall's screens. The tree
 * is bound through a multi-source binding source built from the domain's resource service. Popping
 * up an item from the pane forwards it to the owning VideoWallsViewModel.
 */
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Panes;
using VELMERIX.Common;
using VELMERIX.Shared.Visibility;
using Microsoft.TeamFoundation.MVVM;
using System;

namespace VELMERIX.Application.Views.Layouts.VideoWalls.Panes
{
	public class VideoWallsPaneViewModel : PaneViewModel, IPopupSelectedObject
	{
		/// <summary>
		/// Identifies this pane's purpose to the PaneViewModel base.
		/// </summary>
		public static readonly Guid PanePurpose = new Guid("{E4D3624A-2D1A-40F4-8412-98DA74078B1A}");

		private readonly VideoWallsViewModel _owner;

		public VideoWallsPaneViewModel(VideoWallsViewModel owner)
			: base(OverlayType.LayoutsPane, PanePurpose)
		{
			_owner = owner;
			Title = Resources.STR_VideoWalls;
			Icon = "VideoWallIcon";
			IsVisible = true;

			var resourceService = Domains.CurrentDomain.ResolveService<ResourcesService>();
			// Levels are nested: servers from the resource service, the walls of each server, and
			// the screens of each wall.
			var config = MultiSourceBindingSource.CreateConfiguration();
			config.AddCollection<Server>(x => resourceService.Servers)
				.AddCollection<VideoWall>(x => x.VideoWalls)
				.AddCollection<VideoWallScreen>(x => x.Screens);

			config.AutoRank();

			BindingSource = new MultiSourceBindingSource(config);

			// ActivateLayoutCommand is not assigned here and stays null.
			PopupItemCommand = new RelayCommand(OnPopupItem);
		}

		public RelayCommand PopupItemCommand { get; set; }
		public RelayCommand ActivateLayoutCommand { get; set; }

		public void PopupObject(object item, MediaPopupArgs args)
		{
			_owner.PopupObject(item, args);
		}

		private void OnPopupItem(object item)
		{
			PopupObject(item, new MediaPopupArgs());
		}
	}
}
