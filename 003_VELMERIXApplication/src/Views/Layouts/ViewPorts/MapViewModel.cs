using Garvanex.Maps;
using VELMERIX.Application.Helpers;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	/// <summary>
	/// The tile of a map in a layout: the map's render source and the host that places the map in it.
	/// </summary>
	public class MapViewModel : ViewPortViewModel, IViewPortResourceAware
	{
		public MapViewModel(ViewPortContainerViewModel container, Map map)
			: base(container)
		{
			IsEmpty = false;
			Map = map;
			SetTitleSource<Map, string>(map, x => x.Title);
			MapHost mapHost;
			RenderSource = SceneViewPortFactory.CreateMapViewPort(map, false, out mapHost);
			MapHost = mapHost;
		}

		public Map Map { get; }

		public MapHost MapHost { get; }

		public Resource Resource => Map;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				MapHost.SafeDispose();

			base.Dispose(disposing);
		}
	}
}
