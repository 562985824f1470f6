/*
 * Code-behind that only loads the control's XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Portable
{
	public partial class ServerView : UserControl
	{
		public ServerView()
		{
			InitializeComponent();
		}
	}
}
