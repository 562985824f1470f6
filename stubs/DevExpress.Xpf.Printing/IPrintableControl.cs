// Stand-in for DevExpress.Xpf.Printing.IPrintableControl (DevExpress WPF printing): a control that a
// PrintableControlLink can print. Here the control itself is rendered, so it must be a UIElement.
namespace DevExpress.Xpf.Printing
{
	public interface IPrintableControl
	{
	}
}

namespace DevExpress.Xpf.Printing
{
	/// <summary>
	/// Stand-in plumbing, no DevExpress type: a printable control that asks to be arranged to the
	/// link's printable area (the chart's PrintSizeMode.Stretch).
	/// </summary>
	public interface IStretchPrintable
	{
		bool StretchToPrintableArea { get; }
	}
}
