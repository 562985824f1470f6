using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class PanesAndTilesTests
    {
        /// <summary>
        /// A channel that a pane's double click hands the live tab's layouts (through the
        /// foregrounds, whose panes don't load here) goes into the selected empty tile; a tile
        /// selected in another layout unselects it, so that a click on it selects it again.
        /// </summary>
        [Fact]
        public void ChannelPoppedIntoTheSelectedTileIsUnselectedByATileSelectedInAnotherLayout()
        {
            TestDomain.Enter();
            var live = new LayoutViewModel();
            var other = new LayoutViewModel();
            live.ActivateLayout(new Layout(null));
            other.ActivateLayout(new Layout(null));
            live.PopupObject(new Channel { Identifier = 3, Title = "Gate" }, new MediaPopupArgs());
            var tile = live.SelectedViewPort;

            other.PopupObject(new Channel { Identifier = 4, Title = "Hall" }, new MediaPopupArgs());

            Assert.False(tile.Selected);
            Assert.Null(live.SelectedViewPort);
            live.Dispose();
            other.Dispose();
        }

        [Fact]
        public void ATrackOpenedInThePlaybackTabPlaysThatTrackOfItsChannel()
        {
            TestDomain.Enter();
            var channel = new Channel { Identifier = 3, Title = "Gate" };
            var other = new ArchiveTrack { Channel = channel };
            channel.ArchiveTracks.Add(new ArchiveTrack { Channel = channel, IsPrimary = true });
            channel.ArchiveTracks.Add(other);
            LayoutViewModel playback = new VELMERIX.Application.Views.Foregrounds.PlaybackViewModel(null).Layout;

            playback.PopupObject(other, new MediaPopupArgs());

            Assert.Same(other, Assert.IsType<MultiPlaybackViewModel>(playback.SelectedViewPort.ViewModel).Track);
            Assert.Same(other, Assert.Single(playback.Player.Channels).Track);
            playback.Dispose();
        }
    }
}
