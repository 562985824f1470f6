/*
 * Callback that receives a brush name and its updated SolidColorBrush.
 */
using System.Windows.Media;

namespace VELMERIX.Application.Views.Themer
{
    public interface IBrushUpdateCallback
    {
        void OnBrushUpdated(string brushName, SolidColorBrush brush);
    }
}
