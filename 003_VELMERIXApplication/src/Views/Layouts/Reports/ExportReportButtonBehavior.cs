/*
 * Attaches to a button so that a click opens the report export dialog. The dialog is built from
 * the report control and the reports view model set on the behavior. Both are dependency
 * properties, so they can be bound, and they are read at click time rather than when the behavior
 * attaches. The click handler is subscribed in OnAttached and removed in OnDetaching.
 */
using VELMERIX.Application.Views.Layouts.Reports;
using VELMERIX.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using VMSManagedReports;

namespace VELMERIX.Application.Views.Layouts.Reports
{
    public class ExportReportButtonBehavior : Behavior<Button>
    {
        public static readonly DependencyProperty ReportControlProperty = DependencyProperty.Register("ReportControl", typeof(CountersReportTemplate), typeof(ExportReportButtonBehavior), new UIPropertyMetadata());
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ReportsLayoutViewModel), typeof(ExportReportButtonBehavior), new UIPropertyMetadata());

        public CountersReportTemplate ReportControl
        {
            get { return (CountersReportTemplate)GetValue(ReportControlProperty); }
            set { SetValue(ReportControlProperty, value); }
        }

        public ReportsLayoutViewModel ViewModel
        {
            get { return (ReportsLayoutViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Click += OnClick;
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            // If either property is unset when the button is clicked, null is passed on to the
            // export view model.
            ExportReportDialogViewModel exportViewModel = new ExportReportDialogViewModel(ReportControl, ViewModel);
            Dialog exportDialog = new Dialog(this, new ExportReportDialogView(), exportViewModel);
            exportDialog.ShowDialog();
        }

        protected override void OnDetaching()
        {
            if (AssociatedObject != null)
            {
                // Unhooking stops the detached behavior from reacting to later clicks.
                AssociatedObject.Click -= OnClick;
            }
            base.OnDetaching();
        }
    }
}
