using System;
using System.Linq;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows.DataContracts;
using VELMERIX.Application.Services.Windows.VideoWall;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Windows
{
	/// <summary>
	/// What the window service keeps of one open frame (its FrameInfoDataContract): the startup
	/// layout and the video wall screen the frame shows.
	/// </summary>
	public class FrameDataViewModel : NotifyPropertyChanged
	{
		private readonly WindowServicePersistentDataContract.FrameInfoDataContract _data;
		private bool _isVideoWallConnected;

		public FrameDataViewModel(Frame frameWindow, WindowServicePersistentDataContract.FrameInfoDataContract data)
		{
			FrameWindow = frameWindow;
			_data = data;
		}

		public Frame FrameWindow { get; }

		public bool IsHidden => !FrameWindow.IsVisible;

		public bool IsVideoWall => _data.VideoWallData != null;

		public VideoWallInfo VideoWallData
		{
			get
			{
				var data = _data.VideoWallData;
				return data == null ? null : new VideoWallInfo
				{
					ServerIdentifier = data.ServerIdentifier,
					VideoWallIdentifier = data.VideoWallIdentifier,
					ScreenIdentifier = data.ScreenIdentifier,
					ScreenTitle = data.ScreenTitle,
					VideoWallTitle = data.VideoWallTitle,
					VideoWallServerTitle = data.VideoWallServerTitle,
					IsTile = data.IsTile,
					HorizontalTileCount = data.HorizontalTileCount,
					VerticalTileCount = data.VerticalTileCount,
					TileX = data.TileX,
					TileY = data.TileY
				};
			}
		}

		/// <summary>
		/// Whether a connected server holds the frame's video wall screen subscription.
		/// </summary>
		public bool IsVideoWallConnected
		{
			get => _isVideoWallConnected;
			set => SetProperty(ref _isVideoWallConnected, value);
		}

		/// <summary>
		/// The layout or layout sequence the frame opens with; saved with the window service's data.
		/// </summary>
		public void SetStartupLayout(IResource layoutOrSequence)
		{
			_data.StartupLayoutIdentifier = layoutOrSequence.Identifier;
			_data.StartupLayoutTitle = layoutOrSequence.Title;
			_data.StartupLayoutServerIdentifier = layoutOrSequence.ServerIdentifier;
		}

		/// <summary>
		/// Opens the startup layout or layout sequence in the frame: a local one at once, a server's
		/// at once when that server holds it already (a frame opened after the server connected),
		/// else once that server has sent its resources. One that is gone is reported.
		/// </summary>
		public void OpenStartupLayout(ResourcesService resourcesService)
		{
			if (_data.StartupLayoutIdentifier == null)
			{
				return;
			}
			if (_data.StartupLayoutServerIdentifier == Guid.Empty
				|| resourcesService.FindServer(_data.StartupLayoutServerIdentifier)?.FindResource(_data.StartupLayoutIdentifier.Value) != null)
			{
				ActivateStartupLayout(resourcesService);
				return;
			}

			EventHandler<ServerResourceUpdatedEventArgs> onResourcesUpdated = null;
			onResourcesUpdated = (sender, e) =>
			{
				if (e.Server.Identifier == _data.StartupLayoutServerIdentifier)
				{
					resourcesService.ResourcesUpdated -= onResourcesUpdated;
					ActivateStartupLayout(resourcesService);
				}
			};
			resourcesService.ResourcesUpdated += onResourcesUpdated;
		}

		private void ActivateStartupLayout(ResourcesService resourcesService)
		{
			int identifier = _data.StartupLayoutIdentifier.Value;
			Resource resource = _data.StartupLayoutServerIdentifier == Guid.Empty
				? (Resource)resourcesService.Layouts.FirstOrDefault(x => x.Identifier == identifier) ?? resourcesService.LayoutSequences.FirstOrDefault(x => x.Identifier == identifier)
				: resourcesService.FindServer(_data.StartupLayoutServerIdentifier)?.FindResource(identifier);

			if (resource is Layout layout)
			{
				FrameWindow.ViewModel.ActivateLayout(layout);
			}
			else if (resource is LayoutSequence sequence)
			{
				FrameWindow.ViewModel.ActivateLayoutSequence(sequence);
			}
			else
			{
				CurrentDomain.Domain.Notify(SeverityLevel.Warning, Properties.Resources.STR_WindowService_LoadStartupLayout_NotFound_Error, _data.StartupLayoutTitle);
			}
		}
	}
}
