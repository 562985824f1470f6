/*
 * Code-behind for a toolbar control that only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Reports.Charts
{
   public partial class ChartReportToolbarView : UserControl
   {
      public ChartReportToolbarView()
      {
         InitializeComponent();
      }
   }
}
