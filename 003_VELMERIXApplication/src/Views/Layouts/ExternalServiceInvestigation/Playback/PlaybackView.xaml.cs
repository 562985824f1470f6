namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Playback
{
    using System.Windows.Controls;
    using System.Windows;

    using Quanelin.Utils;

    using VELMERIX.Application.Services;
    using VELMERIX.Application.Services.Initialization;
    using VELMERIX.Application.Services.Initialization.ConfigurationFile;
    using VELMERIX.Application.Services.Persistence;
    using VELMERIX.Application.Services.Player;
    using VELMERIX.Application.Services.Player.Container;
    using VELMERIX.Application.Services.Server.Camera;

    /// <summary>
    /// Interaction logic for PlaybackView.xaml
    /// </summary>
    public partial class PlaybackView : UserControl
    {
        public PlaybackView()
        {
            // Loads PlaybackView.xaml; named elements from the markup stay null until this has
            // run, so keep it first.
            InitializeComponent();
        }
    }
}
