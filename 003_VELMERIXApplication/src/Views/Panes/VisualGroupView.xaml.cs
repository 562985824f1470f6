/*
 * A user control for one tree node whose DataContext is a DataNode. It passes the node's Item to
 * two commands: Command on a left double click, and GenerateContextMenuCommand when the context
 * menu opens. IsDraggable, Command, GenerateContextMenuCommand and ContextMenuItemsSource are
 * dependency properties so that the XAML and its containers can bind them.
 */
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Panes
{
    public partial class VisualGroupView : UserControl
    {
        /// <summary>
        /// Registered without metadata, so the default is false.
        /// </summary>
        public static readonly DependencyProperty IsDraggableProperty =
            DependencyProperty.Register(nameof(IsDraggable), typeof(bool), typeof(VisualGroupView));

        /// <summary>
        /// Runs on double click with the node's Item as the parameter, and only when CanExecute
        /// returns true for that item.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(VisualGroupView));

        /// <summary>
        /// Executed with the node's Item each time the context menu is about to open.
        /// </summary>
        public static readonly DependencyProperty GenerateContextMenuCommandProperty = DependencyProperty.Register(
            nameof(GenerateContextMenuCommand), typeof(ICommand), typeof(VisualGroupView));

        /// <summary>
        /// A list for context menu items, typed as the non-generic IList.
        /// </summary>
        public static readonly DependencyProperty ContextMenuItemsSourceProperty = DependencyProperty.Register(
            nameof(ContextMenuItemsSource), typeof(IList), typeof(VisualGroupView));

        public VisualGroupView() => InitializeComponent();

        public bool IsDraggable
        {
            get => (bool)GetValue(IsDraggableProperty);
            set => SetValue(IsDraggableProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public ICommand GenerateContextMenuCommand
        {
            get => (ICommand)GetValue(GenerateContextMenuCommandProperty);
            set => SetValue(GenerateContextMenuCommandProperty, value);
        }

        public IList ContextMenuItemsSource
        {
            get => (IList)GetValue(ContextMenuItemsSourceProperty);
            set => SetValue(ContextMenuItemsSourceProperty, value);
        }

        /// <summary>
        /// A double click runs Command on the node's item; on an item it does not run for (a
        /// server, a folder) the node expands.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // The cast runs on every left button press, before the click count is checked. A
            // DataContext that is not a DataNode throws InvalidCastException, and a null one
            // throws NullReferenceException.
            object item = ((DataNode)DataContext).Item;
            // Single clicks, a missing command, or CanExecute returning false leave the event
            // unhandled and let it keep routing.
            if (e.ClickCount != 2 || Command == null || !Command.CanExecute(item))
                return;

            Command.Execute(item);
            // Marking the event handled stops it from routing further once the command has run.
            e.Handled = true;
        }

        /// <summary>
        /// The menu is generated for the node's item as it opens; a node without
        /// GenerateContextMenuCommand has none.
        /// </summary>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            base.OnContextMenuOpening(e);
            if (GenerateContextMenuCommand == null)
            {
                // In WPF, a handled ContextMenuOpening event keeps the menu from opening.
                e.Handled = true;
                return;
            }

            // The command runs without a CanExecute check, and it runs before the menu opens.
            GenerateContextMenuCommand.Execute(((DataNode)DataContext).Item);
        }
    }
}
