using VELMERIX.Controls;

namespace VELMERIX.Application.Views.Development
{
    /// <summary>
    /// The development window's dialog; it holds nothing of its own.
    /// </summary>
    public class DevelopmentViewModel : DialogViewModel
    {
    }
}
