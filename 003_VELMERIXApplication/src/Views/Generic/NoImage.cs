using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Generic
{
    /// <summary>
    /// Represents the Generic View associated with the Noimage custom control. 
    /// </summary>
    public class NoImage : Control
    {
        /// <summary>
        /// Makes WPF look up the theme style keyed by NoImage, which supplies all of its visuals.
        /// </summary>
        static NoImage()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NoImage), new FrameworkPropertyMetadata(typeof(NoImage)));
        }

        /// <summary>
        /// Instantiates a new instance of NoImage, derived from the Control class.  
        /// </summary>
        public NoImage()
        {
        }
    }
}
