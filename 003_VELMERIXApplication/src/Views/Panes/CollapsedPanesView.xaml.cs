/*
 * Code-behind for the collapsed panes view; it only loads its markup.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Panes
{
	public partial class CollapsedPanesView : UserControl
	{
		public CollapsedPanesView()
		{
			InitializeComponent();
		}
	}
}
