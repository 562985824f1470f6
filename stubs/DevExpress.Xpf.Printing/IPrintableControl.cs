// Stand-in for DevExpress.Xpf.Printing.IPrintableControl (DevExpress WPF printing): a control that a
// PrintableControlLink can print. Here the control itself is rendered, so it must be a UIElement.
namespace DevExpress.Xpf.Printing
{
	public interface IPrintableControl
	{
	}
}
