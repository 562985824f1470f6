using System.Linq;
using System.Windows;
using CentralServer;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A layout: a grid of viewports (their places, in parts of the whole) and what each shows.
	/// A layout of a server comes from Quanelin.DomainResources.Layout; a local one is the user's.
	/// </summary>
	public class Layout : Resource
	{
		public Layout(Server server) : base(server)
		{
			Type = ResourceType.Layout;
			RowCount = 1;
			ColumnCount = 1;
			ViewPorts = new Rect[0];
			Sources = new ViewPortData[0];
		}

		public int RowCount { get; set; }

		public int ColumnCount { get; set; }

		public Rect[] ViewPorts { get; set; }

		public ViewPortData[] Sources { get; set; }

		/// <summary>
		/// A layout of a server that the user may not change.
		/// </summary>
		public bool IsReadOnly { get; set; }

		/// <summary>
		/// A layout of the server takes the domain layout's grid, the places of its viewports and
		/// the resource each shows (a viewport of no object shows nothing) and its lock.
		/// </summary>
		public override void Update(object quanelin)
		{
			base.Update(quanelin);
			if (quanelin is Quanelin.DomainResources.Layout layout)
			{
				RowCount = layout.RowCount;
				ColumnCount = layout.ColumnCount;
				var viewPorts = layout.ViewPorts ?? new System.Collections.Generic.List<Quanelin.DomainResources.LayoutViewPort>();
				ViewPorts = viewPorts.Select(x => x.Rect).ToArray();
				Sources = viewPorts.Select(x => new ViewPortData(ServerIdentifier, x)).ToArray();
			}
		}

		internal void SetLocal(bool isLocal)
		{
			IsLocal = isLocal;
		}
	}
}
