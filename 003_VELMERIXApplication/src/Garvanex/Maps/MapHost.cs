using System;

namespace Garvanex.Maps
{
	/// <summary>
	/// Hosts a map in a view port's scene (Garvanex's map renderer) and reports when the part of
	/// the map in view changes. A host draws nothing (there is no map renderer), so its view
	/// never changes and it holds nothing to release.
	/// </summary>
	public class MapHost : IDisposable
	{
		public event EventHandler RelativeViewPortChanged
		{
			add { }
			remove { }
		}

		public void Dispose()
		{
		}
	}
}
