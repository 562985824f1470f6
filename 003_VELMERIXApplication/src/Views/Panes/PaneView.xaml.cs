using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Panes
{
	public partial class PaneView : UserControl
	{
		/// <summary>
		/// Only loads the markup declared in PaneView.xaml.
		/// </summary>
		public PaneView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A double click opens the node's item through the pane's PopupItemCommand; on what that
		/// does not open (a server, a folder) it expands the node.
		/// </summary>
		private void OnNodeMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			ICommand command = ((ResourcesPaneViewModel)DataContext).PopupItemCommand;
			object item = ((DataNode)((FrameworkElement)sender).DataContext).Item;
			if (e.ClickCount != 2 || !command.CanExecute(item))
				return;

			command.Execute(item);
			e.Handled = true;
		}
	}
}
