using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Generic
{
    /// <summary>
    /// Represents the Generic View associated with the NoArchivecustom control. 
    /// </summary>
    public class NoArchive : Control
    {
        /// <summary>
        /// Points the default style key at this type, so the theme style for NoArchive supplies all
        /// of its visuals.
        /// </summary>
        static NoArchive()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NoArchive), new FrameworkPropertyMetadata(typeof(NoArchive)));
        }

        /// <summary>
        /// Instantiates a new instance of NoArchive, derived from the Control class.  
        /// </summary>
        public NoArchive()
        {
        }
    }
}
