/*
 * Code-behind for the collapsible panes view; it only loads its markup.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Panes
{
	public partial class CollapsablePanesView : UserControl
	{
		public CollapsablePanesView()
		{
			InitializeComponent();
		}
	}
}
