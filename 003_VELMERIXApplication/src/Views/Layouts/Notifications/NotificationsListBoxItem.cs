/*
 * A list item for notifications that layers drag, double-click and popup handling over
 * ListBoxItem. On a left press it captures the mouse on its owning list and records an anchor, and
 * a later move past the system drag distance starts drag and drop. A stopwatch pairs presses
 * within the system double-click time into a call of the owner's ActivateItemCommand. On release
 * it queues opening of the template's PART_Popup at background priority. An open popup selects the
 * item and a closed one unselects it, while unselecting aborts a queued open and closes the popup.
 */
namespace VELMERIX.Application.Views.Layouts.Notifications
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Threading;

    using VELMERIX.Common.Extensions;
    using VELMERIX.Controls.MVVM;

    public class NotificationsListBoxItem : ListBoxItem
    {
        /// <summary>
        /// The list box holding mouse capture for a possible drag; null when no capture is tracked.
        /// </summary>
        private NotificationsListBox _ownerMouseCaptured;
        /// <summary>
        /// The press position relative to this item; cleared when a drag starts or capture is lost,
        /// so one press starts at most one drag.
        /// </summary>
        private Point? _dragAnchor;
        private readonly Stopwatch _doubleClickStopwatch = new Stopwatch();
        /// <summary>
        /// Non-null while a popup open is queued; this also stops a second open from being queued.
        /// </summary>
        private DispatcherOperation _openPopupOperation;

        static NotificationsListBoxItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NotificationsListBoxItem), new FrameworkPropertyMetadata(typeof(NotificationsListBoxItem)));
        }

        public NotificationsListBoxItem()
        {
            // Marking bring-into-view requests handled stops a click or selection from scrolling
            // the list.
            RequestBringIntoView += OnRequestBringIntoView;
        }

        protected NotificationsListBox Owner
        {
            get
            {
                // Null when the item is not hosted by a NotificationsListBox.
                return ItemsControl.ItemsControlFromItemContainer(this) as NotificationsListBox;
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            HandleDragMouseLeftButtonDown(e);
            HandleDoubleClickMouseLeftButtonDown();

            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            // The popup open is queued only after base handling of the release has run.
            HandleOpenPopup();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            HandleDragMouseMove(e);

            base.OnMouseMove(e);
        }

        protected override void OnUnselected(RoutedEventArgs e)
        {
            base.OnUnselected(e);

            if (_openPopupOperation != null)
            {
                // Aborting keeps a queued open from showing a popup after deselection; the assert
                // reports an operation that had already started.
                Trace.Assert(_openPopupOperation.Abort());
                _openPopupOperation = null;
            }

            var popup = FindPopup();
            if (popup == null)
                return;

            popup.IsOpen = false;
        }

        private Popup FindPopup()
        {
            return this.FindChild<Popup>("PART_Popup");
        }

        private void CaptureOwnerMouse(NotificationsListBox owner, MouseButtonEventArgs e = null)
        {
            // A non-null owner requires the press arguments for the anchor, while a null owner
            // only detaches the current capture.
            if (owner != null && e == null)
                throw new ArgumentNullException();

            if (_ownerMouseCaptured != null)
            {
                _ownerMouseCaptured.LostMouseCapture -= OnOwnerLostMouseCapture;
                _dragAnchor = null;
            }

            _ownerMouseCaptured = owner;

            if (_ownerMouseCaptured != null)
            {
                // Losing capture calls back with null, which clears both the owner and the anchor.
                _ownerMouseCaptured.LostMouseCapture += OnOwnerLostMouseCapture;
                _dragAnchor = e.GetPosition(this);
            }
        }

        private void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }

        private void OnOwnerLostMouseCapture(object sender, MouseEventArgs e)
        {
            CaptureOwnerMouse(null);
        }

        private void HandleDragMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            var owner = Owner;
            if (owner == null)
                return;

            // When capture cannot be taken, no drag is tracked for this press.
            if (Mouse.Capture(owner, CaptureMode.SubTree) == false)
                return;

            CaptureOwnerMouse(owner, e);
        }

        private void HandleDragMouseMove(MouseEventArgs e)
        {
            if (_dragAnchor == null)
                return;

            if (_ownerMouseCaptured == null)
                return;

            if (e.LeftButton != MouseButtonState.Pressed)
                return;

            var position = e.GetPosition(this);
            var delta = _dragAnchor.Value - position;

            // If both minimum distances are 4 pixels, a move of 3 right and 2 down stays a click,
            // while 5 right starts a drag.
            if (Math.Abs(delta.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(delta.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;

            _dragAnchor = null;

            var draggableDataContext = DataContext as VELMERIX.Controls.MVVM.IDragDataAware;
            // Data from IDragDataAware is used when the DataContext implements it; otherwise the
            // DataContext itself is dragged.
            var dragData = draggableDataContext?.GetDragData() ?? DataContext;
            DragDrop.DoDragDrop(this, dragData, DragDropEffects.All);
        }

        private void HandleDoubleClickMouseLeftButtonDown()
        {
            if (_doubleClickStopwatch.IsRunning)
            {
                // A second press within the system double-click time runs ActivateItemCommand.
                // After Reset the Restart below is skipped, so a third quick press starts a new
                // pair instead of activating again.
                if (_doubleClickStopwatch.ElapsedMilliseconds <= System.Windows.Forms.SystemInformation.DoubleClickTime)
                {
                    var command = Owner.ActivateItemCommand;
                    if (command != null && command.CanExecute(DataContext))
                        command.Execute(DataContext);

                    _doubleClickStopwatch.Reset();
                    return;
                }
            }

            // Starts timing a first press. With a 500 ms double-click time, presses 200 ms apart
            // activate the item, while presses 700 ms apart restart the timing here.
            _doubleClickStopwatch.Restart();
        }

        private void OpenPopup()
        {
            var popup = FindPopup();
            if (popup.IsOpen)
                return;

            popup.DataContext = DataContext;
            // With StaysOpen false, a click outside the popup closes it.
            popup.StaysOpen = false;
            popup.PlacementTarget = this;
            // Both handlers unsubscribe themselves, so each open attaches exactly one pair.
            popup.Opened += OnPopupOpened;
            popup.Closed += OnPopupClosed;

            popup.IsOpen = true;
        }

        private void OnPopupOpened(object sender, EventArgs e)
        {
            ((Popup)sender).Opened -= OnPopupOpened;

            IsSelected = true;
        }

        private void OnPopupClosed(object sender, EventArgs e)
        {
            ((Popup)sender).Closed -= OnPopupClosed;

            // The item stays selected when the popup closed only because another open is already
            // queued.
            if (_openPopupOperation == null)
                IsSelected = false;
        }

        private void HandleOpenPopup()
        {
            var popup = FindPopup();
            if (popup == null)
                return;

            if (popup.IsOpen)
                return;

            if (popup.IsEnabled == false)
                return;

            if (_openPopupOperation != null)
                return;

            // Background priority lets current input and layout finish before the popup opens; the
            // callback clears the marker first, so a later release can queue again.
            _openPopupOperation = Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
                {
                    _openPopupOperation = null;
                    OpenPopup();
                }));
        }
    }
}
