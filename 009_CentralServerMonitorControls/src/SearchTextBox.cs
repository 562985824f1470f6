/*
 * A text box with a bindable IsLoading flag, false by default, whose change callback switches the
 * control's mouse cursor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VELMERIX.Controls
{
    /// <summary>
    /// The text box of a search: IsLoading tells that a search runs.
    /// </summary>
    public class SearchTextBox : TextBox
    {
        public static readonly DependencyProperty IsLoadingProperty = DependencyProperty.Register(
            nameof(IsLoading), typeof(bool), typeof(SearchTextBox), new FrameworkPropertyMetadata(false, OnIsLoadingChanged));

        public bool IsLoading
        {
            get { return (bool)GetValue(IsLoadingProperty); }
            set { SetValue(IsLoadingProperty, value); }
        }

        /// <summary>
        /// True sets the AppStarting cursor. False sets Cursor back to null, so the control has no
        /// cursor of its own and the surrounding one shows again.
        /// </summary>
        private static void OnIsLoadingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SearchTextBox)d).Cursor = (bool)e.NewValue ? Cursors.AppStarting : null;
        }
    }
}
