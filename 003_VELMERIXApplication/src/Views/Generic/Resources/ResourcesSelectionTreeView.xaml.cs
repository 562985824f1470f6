/*
 * Code-behind for the XAML view of the resources selection tree.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Generic.Resources
{
	public partial class ResourcesSelectionTreeView : UserControl
	{
		public ResourcesSelectionTreeView()
		{
			InitializeComponent();
		}
	}
}
