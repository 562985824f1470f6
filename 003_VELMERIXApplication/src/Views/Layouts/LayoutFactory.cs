using System;
using System.Linq;
using System.Windows;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts
{
	/// <summary>
	/// Builds layouts for resources that come without one (a visual group popped up on a video
	/// wall screen).
	/// </summary>
	public static class LayoutFactory
	{
		/// <summary>
		/// A layout of the group's resources (not its subgroups), one viewport each in the group's
		/// order, on the smallest square-like grid that holds them: 5 resources give 3 columns and
		/// 2 rows, the last viewport left empty. An empty group gives one empty viewport.
		/// </summary>
		public static Layout CreateLayout(VisualGroup group)
		{
			var resources = group.Children.OfType<Resource>().Where(x => !(x is VisualGroup)).ToList();
			int columns = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(resources.Count)));
			int rows = Math.Max(1, (resources.Count + columns - 1) / columns);
			return new Layout(group.Server)
			{
				Title = group.Title,
				RowCount = rows,
				ColumnCount = columns,
				ViewPorts = Enumerable.Range(0, rows * columns)
					.Select(i => new Rect((double)(i % columns) / columns, (double)(i / columns) / rows, 1.0 / columns, 1.0 / rows))
					.ToArray(),
				Sources = Enumerable.Range(0, rows * columns)
					.Select(i => i < resources.Count ? new ViewPortData(resources[i]) : new ViewPortData())
					.ToArray()
			};
		}
	}
}
