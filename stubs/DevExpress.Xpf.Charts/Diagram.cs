// Stand-in for the DevExpress WPF chart diagram and axes (Diagram, XYDiagram2D, AxisX2D, AxisY2D,
// AxisLabel): the XY diagram holds its two axes, each with the label element whose foreground is set.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Charts
{
	public abstract class Diagram : FrameworkContentElement
	{
	}

	public class XYDiagram2D : Diagram
	{
		public XYDiagram2D()
		{
			AxisX = new AxisX2D();
			AxisY = new AxisY2D();
		}

		public AxisX2D AxisX { get; set; }

		public AxisY2D AxisY { get; set; }
	}

	public abstract class Axis2D : FrameworkContentElement
	{
		protected Axis2D()
		{
			ActualLabel = new AxisLabel();
		}

		public AxisLabel ActualLabel { get; private set; }
	}

	public class AxisX2D : Axis2D
	{
	}

	public class AxisY2D : Axis2D
	{
	}

	public class AxisLabel : Control
	{
	}

	/// <summary>The date-time unit an axis groups its arguments by.</summary>
	public enum DateTimeMeasureUnit
	{
		Minute,
		Hour,
		Day,
		Week,
		Month
	}
}
