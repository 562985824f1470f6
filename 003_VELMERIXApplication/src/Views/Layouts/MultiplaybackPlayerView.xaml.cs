/*
 * Code-behind of a playback view. It adds one bindable dependency property that carries a window
 * command for exporting a multichannel snapshot, so a containing view can pass the command in
 * through XAML.
 */
using System.Windows;
using System.Windows.Controls;

using VELMERIX.Controls.Behaviors;


namespace VELMERIX.Application.Views.Layouts
{
    /// <summary>
    /// Interaction logic for MultiplaybackPlayerView.xaml
    /// </summary>
    public partial class MultiplaybackPlayerView : UserControl
    {
        #region constructor & initialization
        public MultiplaybackPlayerView()
        {
            InitializeComponent();
        }
        #endregion
        #region properties

        /// <summary>
        /// Registered with a null default, so there is no command until a binding or setter
        /// supplies one.
        /// </summary>
        public static readonly DependencyProperty ExportMultichannelSnapshotCommandProperty = DependencyProperty.Register(
            "ExportMultichannelSnapshotCommand",
            typeof(IWindowCommand),
            typeof(MultiplaybackPlayerView),
            new FrameworkPropertyMetadata(null)
        );

        /// <summary>
        /// CLR wrapper only; XAML bindings use the dependency property directly, so any extra logic
        /// added here would be bypassed.
        /// </summary>
        public IWindowCommand ExportMultichannelSnapshotCommand
        {
            get { return (IWindowCommand) GetValue(ExportMultichannelSnapshotCommandProperty); }
            set { SetValue(ExportMultichannelSnapshotCommandProperty, value); }
        }
        #endregion
    }
}
