/*
 * Code-behind for the playback view. Its constructor only calls InitializeComponent to load the
 * XAML markup, and the class adds no other logic.
 */
namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Playback
{
    using System.Windows.Controls;
    using System.Windows;

    using VELMERIX.Application.Services;

    /// <summary>
    /// Interaction logic for PlaybackView.xaml
    /// </summary>
    public partial class PlaybackView : UserControl
    {
        public PlaybackView()
        {
            InitializeComponent();
        }
    }
}
