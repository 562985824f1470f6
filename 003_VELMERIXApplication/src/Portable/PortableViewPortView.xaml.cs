/*
 * Code-behind that only loads the control's XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Portable
{
	public partial class PortableViewPortView : UserControl
	{
		public PortableViewPortView()
		{
			InitializeComponent();
		}
	}
}
