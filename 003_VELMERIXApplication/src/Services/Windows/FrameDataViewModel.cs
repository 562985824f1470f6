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
	}
}
