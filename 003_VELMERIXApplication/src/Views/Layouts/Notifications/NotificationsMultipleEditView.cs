/*
 * Code-behind for a user control that loads its XAML in the constructor and exposes one bindable
 * ViewItems collection.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    /// <summary>
    /// Interaction logic for NotificationsMultipleEditView.xaml
    /// </summary>
    public partial class NotificationsMultipleEditView : UserControl
    {
        public NotificationsMultipleEditView()
        {
            this.InitializeComponent();
        }

        public IEnumerable ViewItems
        {
            get => (IEnumerable)this.GetValue(ViewItemsProperty);
            set => this.SetValue(ViewItemsProperty, value);
        }

        /// <summary>
        /// Registered with a null default and no metadata flags, so a binding to ViewItems is
        /// one-way unless the binding itself asks for another mode.
        /// </summary>
        public static readonly DependencyProperty ViewItemsProperty =
            DependencyProperty.Register("ViewItems", typeof(IEnumerable), typeof(NotificationsMultipleEditView), new FrameworkPropertyMetadata(null));
    }
}
