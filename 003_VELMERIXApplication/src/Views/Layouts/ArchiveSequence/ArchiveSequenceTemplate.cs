/*
 * Describes one grid layout: a display title, its cells in unit-square coordinates, a short name
 * and a default flag.
 */
using System.Windows;

namespace VELMERIX.Application.Views.Layouts.ArchiveSequence
{
    public class ArchiveSequenceTemplate
    {
        public string Title { get; set; }

        public Rect[] ImageViewPorts
        {
            get;
            set;
        }

        public bool Default { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Lets a list that shows the template itself display its Title.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
    }
}
