/*
 * Builds the fixed list of archive-sequence grid layouts. The constructor fills LayoutsList with
 * seven templates, each pairing a localized title and a short name with the cells from
 * GetArrayOfRectangles. Only the 4x4 template is flagged Default. The list is filled once at
 * construction, and nothing here adds or removes templates later.
 */
using System.Windows;
using VELMERIX.Application.Properties;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Layouts.ArchiveSequence
{
    public class ArchiveSequenceLayouts : NotifyPropertyChanged
    {
        public ArchiveSequenceLayouts()
        {
            LayoutsList = new BindingCollection<ArchiveSequenceTemplate>();
            InitCollection();
        }

        /// <summary>
        /// Exposed for binding; holds the seven templates in the order they are added, 3x4 first
        /// and 5x5 last.
        /// </summary>
        public BindingCollection<ArchiveSequenceTemplate> LayoutsList { get; set; }

        private void InitCollection()
        {
            ArchiveSequenceTemplate template1 = new ArchiveSequenceTemplate
            {
                Title = Resources.STR_ArchiveSequenceLayout_3_4_Screens,
                ImageViewPorts = GetArrayOfRectangles( 3, 4 ),
                Name = "3x4"
            };
            LayoutsList.Add( template1 );

            ArchiveSequenceTemplate template2 = new ArchiveSequenceTemplate
            {
                Title = Resources.STR_ArchiveSequenceLayout_3_5_Screens,
                ImageViewPorts = GetArrayOfRectangles( 3, 5 ),
                Name = "3x5"
            };
            LayoutsList.Add( template2 );

            ArchiveSequenceTemplate template3 = new ArchiveSequenceTemplate
            {
                Title = Resources.STR_ArchiveSequenceLayout_4_3_Screens,
                ImageViewPorts = GetArrayOfRectangles( 4, 3 ),
                Name = "4x3"
            };
            LayoutsList.Add( template3 );
            
            ArchiveSequenceTemplate template4 = new ArchiveSequenceTemplate
            {
                Title = Resources.STR_ArchiveSequenceLayout_4_4_Screens,
                ImageViewPorts = GetArrayOfRectangles( 4, 4 ),
                Name = "4x4",
                Default = true
            };
            LayoutsList.Add( template4 );
            
            ArchiveSequenceTemplate template5 = new ArchiveSequenceTemplate
            {
                Title = Resources.STR_ArchiveSequenceLayout_4_6_Screens,
                ImageViewPorts = GetArrayOfRectangles( 4, 6 ),
                Name = "4x6"
            };
            LayoutsList.Add( template5 );

            ArchiveSequenceTemplate template6 = new ArchiveSequenceTemplate
            {
                Title = Resources.STR_ArchiveSequenceLayout_6_4_Screens,
                ImageViewPorts = GetArrayOfRectangles( 6, 4 ),
                Name = "6x4"
            };
            LayoutsList.Add( template6 );

            ArchiveSequenceTemplate template7 = new ArchiveSequenceTemplate
            {
                Title = Resources.STR_ArchiveSequenceLayout_5_5_Screens,
                ImageViewPorts = GetArrayOfRectangles( 5, 5 ),
                Name = "5x5"
            };
            LayoutsList.Add( template7 );
        }

        /// <summary>
        /// Splits the unit square into equal cells, listed band by band from top to bottom and left
        /// to right within a band. The first argument sets the cell height, so it counts horizontal
        /// bands, and the second sets the cell width, so it counts cells per band. For (3, 4) the
        /// width is 0.25 and the height is 1/3, giving twelve cells, the first four at y 0 with x
        /// at 0, 0.25, 0.5 and 0.75. If either argument is zero the loops add nothing and the array
        /// is empty.
        /// </summary>
        private Rect[] GetArrayOfRectangles( int cols, int rows )
        {
            var rectList = new System.Collections.Generic.List<Rect>();
            double width = 1.0 / rows;
            double height = 1.0 / cols;

            for( int col = 0; col < cols; col++ )
            {
                for( int row = 0; row < rows; row++ )
                {
                    rectList.Add(
                        new Rect(
                            width * row, 
                            height * col, 
                            width, 
                            height ) );
                }
            }

            return rectList.ToArray();
        }
    }
}
