/*
 * Menu item control that, when a context menu is attached, turns a left click into opening that
 * menu on this control instead of passing the click on. Before the menu opens, it runs a bound
 * command so the menu's items can be generated at that moment. Without a context menu the mouse
 * events go on as usual.
 */
using System.Windows;
using System.Windows.Input;

namespace VELMERIX.Application.Views.Menu
{
    /// <summary>
    /// Interaction logic for ForegroundMenuItemView.xaml
    /// </summary>
    public partial class ForegroundMenuItemView
    {
        public static readonly DependencyProperty GenerateContextMenuItemsCommandProperty = DependencyProperty.Register("GenerateContextMenuItemsCommand", typeof(ICommand), typeof(ForegroundMenuItemView));
        /// <summary>
        /// Defaults to true, so the title shows unless a binding turns it off.
        /// </summary>
        public static readonly DependencyProperty ShowTitleProperty = DependencyProperty.Register("ShowTitle", typeof(bool), typeof(ForegroundMenuItemView), new FrameworkPropertyMetadata(true));

        public ForegroundMenuItemView() => InitializeComponent();

        public ICommand GenerateContextMenuItemsCommand
        {
            get { return (ICommand)GetValue(GenerateContextMenuItemsCommandProperty); }
            set { SetValue(GenerateContextMenuItemsCommandProperty, value); }
        }

        public bool ShowTitle
        {
            get { return (bool)GetValue(ShowTitleProperty); }
            set { SetValue(ShowTitleProperty, value); }
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Marking the press handled keeps child elements from reacting to a click that is
            // meant to open the menu.
            e.Handled = ContextMenu != null;
            base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (ContextMenu != null)
            {
                // The command runs with a null parameter, and only if it can execute. It runs
                // before the menu opens, so the items it generates are present when the menu is
                // shown.
                var command = this.GenerateContextMenuItemsCommand;
                if (command != null && command.CanExecute(null))
                {
                    command.Execute(null);
                }

                ContextMenu.PlacementTarget = this;
                ContextMenu.IsOpen = true;
                e.Handled = true;
            }
            base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            e.Handled = ContextMenu != null;
            base.OnPreviewMouseRightButtonDown(e);
        }

        protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {
            e.Handled = ContextMenu != null;
            base.OnPreviewMouseLeftButtonDown(e);
        }
    }
}
