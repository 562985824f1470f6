/*
 * Code-behind for the XAML view paired with the resources selection view model.
 */
using System.Windows;
using System.Windows.Controls;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Views.Generic.Resources
{
	public partial class ResourcesSelectionView : UserControl
	{
		public ResourcesSelectionView()
		{
			InitializeComponent();
		}
	}
}
