using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Panes
{
	public partial class LayoutsPaneView : UserControl
	{
		/// <summary>
		/// Only loads the markup declared in LayoutsPaneView.xaml.
		/// </summary>
		public LayoutsPaneView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A double click activates a layout or runs a layout sequence; on a folder or server it
		/// expands the node.
		/// </summary>
		private void OnNodeMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var viewModel = (LayoutsPaneViewModel)DataContext;
			object item = ((DataNode)((FrameworkElement)sender).DataContext).Item;
			ICommand command = item is Layout ? viewModel.ActivateLayoutCommand
				: item is LayoutSequence ? viewModel.ActivateLayoutSequenceCommand
				: null;
			if (e.ClickCount != 2 || command == null)
				return;

			command.Execute(item);
			e.Handled = true;
		}

		/// <summary>
		/// The menu of a layout, of a layout sequence or of the sequences folder, generated for the
		/// node's item; other nodes have none.
		/// </summary>
		private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			var viewModel = (LayoutsPaneViewModel)DataContext;
			object item = ((e.OriginalSource as FrameworkElement)?.DataContext as DataNode)?.Item;
			ICommand command = item is Layout ? viewModel.GenerateLayoutContextMenuCommand
				: item is LayoutSequence ? viewModel.GenerateSequenceContextMenuCommand
				: (item as VisualGroup)?.GroupType == VisualGroupType.LayoutSequences ? viewModel.GenerateSequenceFolderContextMenuCommand
				: null;
			if (command == null)
			{
				e.Handled = true;
				return;
			}

			command.Execute(item);
		}
	}
}
