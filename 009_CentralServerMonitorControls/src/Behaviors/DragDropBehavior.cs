using System;
using System.Windows;
using System.Windows.Input;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Controls.Behaviors
{
    /// <summary>
    /// Drag and drop for views. An element marked IsDragSource drags its data context (or the drag
    /// data an IDragDataAware data context gives) once the left button moves it past the system's
    /// drag distance. An element marked IsDropTarget hands a drag over it, and the drop, to its data
    /// context's IDropTarget; data it refuses is left to the targets around it.
    /// </summary>
    public static class DragDropBehavior
    {
        public static readonly DependencyProperty IsDragSourceProperty = DependencyProperty.RegisterAttached(
            "IsDragSource", typeof(bool), typeof(DragDropBehavior), new PropertyMetadata(false, OnIsDragSourceChanged));

        public static readonly DependencyProperty IsDropTargetProperty = DependencyProperty.RegisterAttached(
            "IsDropTarget", typeof(bool), typeof(DragDropBehavior), new PropertyMetadata(false, OnIsDropTargetChanged));

        private static readonly DependencyProperty DragAnchorProperty = DependencyProperty.RegisterAttached(
            "DragAnchor", typeof(Point?), typeof(DragDropBehavior));

        public static bool GetIsDragSource(DependencyObject d) => (bool)d.GetValue(IsDragSourceProperty);

        public static void SetIsDragSource(DependencyObject d, bool value) => d.SetValue(IsDragSourceProperty, value);

        public static bool GetIsDropTarget(DependencyObject d) => (bool)d.GetValue(IsDropTargetProperty);

        public static void SetIsDropTarget(DependencyObject d, bool value) => d.SetValue(IsDropTargetProperty, value);

        private static void OnIsDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = (UIElement)d;
            element.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
            element.PreviewMouseMove -= OnPreviewMouseMove;
            if (!(bool)e.NewValue)
                return;
            element.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            element.PreviewMouseMove += OnPreviewMouseMove;
        }

        private static void OnIsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = (UIElement)d;
            element.AllowDrop = (bool)e.NewValue;
            element.DragEnter -= OnDragOver;
            element.DragOver -= OnDragOver;
            element.Drop -= OnDrop;
            if (!(bool)e.NewValue)
                return;
            element.DragEnter += OnDragOver;
            element.DragOver += OnDragOver;
            element.Drop += OnDrop;
        }

        private static void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var element = (UIElement)sender;
            element.SetValue(DragAnchorProperty, e.GetPosition(element));
        }

        private static void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            var element = (FrameworkElement)sender;
            var anchor = (Point?)element.GetValue(DragAnchorProperty);
            if (anchor == null)
                return;

            if (e.LeftButton != MouseButtonState.Pressed)
            {
                element.ClearValue(DragAnchorProperty);
                return;
            }

            var delta = anchor.Value - e.GetPosition(element);
            if (Math.Abs(delta.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(delta.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;

            // One press starts one drag at most.
            element.ClearValue(DragAnchorProperty);
            var data = (element.DataContext as IDragDataAware)?.GetDragData() ?? element.DataContext;
            if (data != null)
                DragDrop.DoDragDrop(element, data, DragDropEffects.All);
        }

        /// <summary>
        /// A target that takes the data shows its effect and keeps the drag from the targets around
        /// it; one that refuses shows none and lets the drag go on up to them.
        /// </summary>
        private static void OnDragOver(object sender, DragEventArgs e)
        {
            var effects = ((sender as FrameworkElement)?.DataContext as IDropTarget)?.OnCanDrop(sender, e);
            e.Effects = effects ?? DragDropEffects.None;
            e.Handled = effects != null;
        }

        private static void OnDrop(object sender, DragEventArgs e)
        {
            var target = (sender as FrameworkElement)?.DataContext as IDropTarget;
            if (target?.OnCanDrop(sender, e) == null)
                return;

            target.OnDrop(sender, e);
            e.Handled = true;
        }
    }
}
