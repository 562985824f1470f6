using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VELMERIX.Application.Views.Layouts;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class ViewPortContainerView : Control
    {
        static ViewPortContainerView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ViewPortContainerView), new FrameworkPropertyMetadata(typeof(ViewPortContainerView)));
        }

        /// <summary>
        /// Clicking an unselected tile moves keyboard focus to it and makes it its layout's
        /// selected tile, while a selected tile leaves focus alone. The event is not marked
        /// handled, so the click still goes on.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            var viewModel = DataContext as ViewPortContainerViewModel;
            if (viewModel == null)
                return;

            if (viewModel.Selected)
                return;

            this.Focus();
            if (viewModel.Layout != null)
                viewModel.Layout.SelectedViewPort = viewModel;
        }
    }
}
