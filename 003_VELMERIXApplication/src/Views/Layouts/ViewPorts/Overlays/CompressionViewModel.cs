using Quanelin;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The compression (codec) of the stream the view port shows.
	/// </summary>
	public class CompressionViewModel : OverlayViewModel
	{
		private ImageCodec _codec;

		public CompressionViewModel()
			: base(OverlayType.Compression)
		{
		}

		public ImageCodec Codec
		{
			get { return _codec; }
			set { SetProperty(ref _codec, value); }
		}
	}
}
