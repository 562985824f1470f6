/*
 * Checks playback in layouts and their shared player: time advance and speed, and starts from a
 * popup or a navigation. It also covers instant playback inside the live layout and its settings,
 * one channel shared by two tiles, an alarm opened in playback, and two plug-in pieces. Tests move
 * time by calling Advance rather than waiting. Several tests make directly the calls that a tab,
 * pane or window service would make.
 */
using System;
using System.Reflection;
using System.Windows;
using Quanelin.Serialization;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.IPC;
using VELMERIX.Application.Services.HttpPlugins.Views;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.LayoutAppearance.DataContracts;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Common;
using Xunit;
using ClientUnit = Quanelin.DomainResources.ClientUnit;
using ForegroundViewModel = VELMERIX.Application.Views.Foregrounds.ForegroundViewModel;
using PlaybackViewModel = VELMERIX.Application.Views.Foregrounds.PlaybackViewModel;

namespace VELMERIX.Tests.Application
{
    public class PlaybackControlsTests
    {
        /// <summary>
        /// Fixed UTC time for the instant playback tests, which check only positions relative to
        /// it.
        /// </summary>
        private static readonly DateTime Time = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);

        /// <summary>
        /// xUnit builds a new instance for each test, so TestDomain.Enter runs before every test.
        /// </summary>
        public PlaybackControlsTests()
        {
            TestDomain.Enter();
        }

        /// <summary>
        /// Gives the channel one archive track for playback to use.
        /// </summary>
        private static Channel ChannelWithTrack()
        {
            var channel = new Channel { Identifier = 3, Title = "Gate" };
            channel.ArchiveTracks.Add(new ArchiveTrack { Channel = channel });
            return channel;
        }

        [Fact]
        public void PlayerPlaysFromATimeAtItsSpeedAndStopsAtItsEnd()
        {
            // One minute before now: the five-second and ten-second steps fit before the end, and
            // the one-minute advance then overruns it.
            DateTime time = DateTime.UtcNow.AddMinutes(-1);
            LayoutViewModel layout = new PlaybackViewModel(null).Layout;
            layout.GotoTime(new MediaPopupArgs { Time = time });
            var player = layout.Player;

            player.PlayCommand.Execute(null);
            player.Advance(TimeSpan.FromSeconds(5));
            Assert.Equal(time.AddSeconds(5), player.CurrentTime);
            // After ChangeSpeed(true), five seconds of Advance move ten seconds of media, so the
            // total reaches 5 + 10 = 15 seconds from the start.
            player.ChangeSpeed(true);
            player.Advance(TimeSpan.FromSeconds(5));
            Assert.Equal(time.AddSeconds(15), player.CurrentTime);
            Assert.True(player.IsPlaying);

            // Advancing past LastTime stops at LastTime and ends playback rather than running on.
            player.Advance(TimeSpan.FromMinutes(1));
            Assert.Equal(player.LastTime, player.CurrentTime);
            Assert.False(player.IsPlaying);
        }

        /// <summary>
        /// The tab's button activates it with no arguments; the playback channels pane then pops the channel up without a time.
        /// </summary>
        [Fact]
        public void ChannelPutInThePlaybackTabOpenedWithoutATimePlays()
        {
            var playback = new PlaybackViewModel(null);
            // Activate is non-public, so reflection invokes it with a single null argument.
            typeof(ForegroundViewModel).GetMethod("Activate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(playback, new object[] { null });
            playback.Layout.PopupObject(ChannelWithTrack(), new MediaPopupArgs());
            var player = playback.Layout.Player;
            // Whatever start the time-less popup picks, playing must move it by exactly the
            // advanced span.
            DateTime time = player.CurrentTime;

            player.PlayCommand.Execute(null);
            player.Advance(TimeSpan.FromSeconds(5));
            Assert.Equal(time.AddSeconds(5), player.CurrentTime);
        }

        /// <summary>
        /// The window service (it doesn't load here) pops a /navigate's channel up in the playback tab with the message's times.
        /// </summary>
        [Fact]
        public void NavigationWithAStartTimeAlonePlays()
        {
            DateTime time = DateTime.UtcNow.AddMinutes(-1);
            LayoutViewModel layout = new PlaybackViewModel(null).Layout;
            // Time is the start and SinceTime is a minute earlier, with no till time; playing
            // still advances from Time.
            layout.PopupResource(ChannelWithTrack(), new MediaPopupArgs { Flags = MediaPopupFlags.Playback, Time = time, SinceTime = time.AddMinutes(-1) });
            var player = layout.Player;

            player.PlayCommand.Execute(null);
            player.Advance(TimeSpan.FromSeconds(5));
            Assert.Equal(time.AddSeconds(5), player.CurrentTime);
        }

        [Fact]
        public void InstantPlaybackPlaysUnlessTheSettingsStartItPaused()
        {
            var channel = ChannelWithTrack();
            var live = new LayoutViewModel();
            live.ActivateLayout(new Layout(null));
            var args = new MediaPopupArgs { Flags = MediaPopupFlags.Playback, Time = Time };

            // With default settings the instant playback tile starts playing.
            live.PopupResource(channel, args);
            Assert.True(((InstantPlaybackViewModel)live.SelectedViewPort.ViewModel).Player.IsPlaying);

            // Builds user settings in the nesting the domain imports: the appearance contract sits
            // inside a storage keyed by the LayoutAppearanceService type GUID.
            var settings = new DataContractsStorage();
            settings.Add(new LayoutAppearanceServicePersistentDataContract { IsInstantPlaybackPaused = true });
            var domainData = new DataContractsStorage();
            domainData.Add(typeof(LayoutAppearanceService).GUID, settings);
            CurrentDomain.Domain.ImportPersistentData(domainData, PersistentDataSource.User, PersistentDataGroup.All);
            // The same popup after the import opens paused, so the setting is read when the popup
            // happens.
            live.PopupResource(channel, args);
            Assert.False(((InstantPlaybackViewModel)live.SelectedViewPort.ViewModel).Player.IsPlaying);
        }

        [Fact]
        public void ChannelSharedByTilesGoesWithTheLastOfThemAndStaysWhenItsTileTakesItAgain()
        {
            var channel = ChannelWithTrack();
            LayoutViewModel layout = new PlaybackViewModel(null).Layout;
            layout.ActivateLayout(new Layout(null) { ViewPorts = new[] { new Rect(0, 0, 0.5, 1), new Rect(0.5, 0, 0.5, 1) } });
            // Both tiles get the same channel, and the player lists it once.
            layout.AutoMapAllViewports(new[] { channel, channel });
            var first = layout.ViewPorts[0];

            // Setting the channel again on its own tile keeps one player entry. Emptying that tile
            // keeps it because the second tile still holds it, and only unmapping all tiles
            // removes it.
            first.SetResource(channel);
            Assert.Single(layout.Player.Channels);
            first.ViewModel = new EmptyViewModel(first);
            Assert.Single(layout.Player.Channels);
            layout.UnmapAllViewports();
            Assert.Empty(layout.Player.Channels);
        }

        [Fact]
        public void InstantPlaybackFromATimeAlonePlaysTheSettingsClipAndALivePopupReplacesIt()
        {
            var channel = ChannelWithTrack();
            var live = new LayoutViewModel();
            live.ActivateLayout(new Layout(null));

            live.PopupResource(channel, new MediaPopupArgs { Flags = MediaPopupFlags.Playback, Time = Time });
            var instant = Assert.IsType<InstantPlaybackViewModel>(live.SelectedViewPort.ViewModel);
            // From Time alone, the clip runs from one minute before Time to four minutes after it.
            Assert.Equal(Time.AddMinutes(-1), instant.Player.FirstTime);
            Assert.Equal(Time.AddMinutes(4), instant.Player.LastTime);

            // An empty popup on the same channel turns the tile back into a live view.
            live.PopupResource(channel, MediaPopupArgs.Empty);
            Assert.IsType<LiveViewModel>(live.SelectedViewPort.ViewModel);
        }

        /// <summary>
        /// The events tab (its colours) and the window service's foregrounds don't load here: the
        /// test makes the calls that the tab's ActivatePlaybackNotificationCommand makes on them.
        /// </summary>
        [Fact]
        public void AlarmOfTheStandInOpenedInPlaybackPutsItsChannelInThePlaybackTabAtItsTime()
        {
            var service = new ResourcesService();
            // Reuses the subscription and accept-all filter from ServerEventsTests to catch the
            // alarm that the connection delivers.
            var alarms = new ServerEventsTests.Subscription();
            service.NotificationDispatcher.Subscribe(alarms, new ServerEventsTests.AnyNotification(), 10);
            // The services are registered in the test domain before Activate. The finally block
            // deactivates the service even when an assertion fails.
            TestDomain.Use(service, new LibraryService(), new LayoutAppearanceService());
            service.Activate();
            try
            {
                // Connecting as admin must deliver exactly one alarm bookmark, whose channel has
                // an active server and archive tracks.
                TestDomain.ConnectToStandIn(service, "admin");
                UserBookmark alarm = Assert.Single(alarms.Shown);
                Channel channel = alarm.Channel;
                Assert.True(channel.Server.Active);
                Assert.NotEmpty(channel.ArchiveTracks);

                var playback = new PlaybackViewModel(null);
                // Opens the channel at the alarm's SinceTime, where the player must then sit
                // exactly.
                playback.Layout.PopupResource(channel, new MediaPopupArgs { Flags = MediaPopupFlags.Playback, Time = alarm.SinceTime });

                var tile = Assert.IsType<MultiPlaybackViewModel>(playback.Layout.SelectedViewPort.ViewModel);
                Assert.Same(channel, tile.Resource);
                Assert.Equal(alarm.SinceTime, playback.Layout.Player.CurrentTime);
            }
            finally
            {
                service.Deactivate();
            }
        }

        [Fact]
        public void PlugInTabShowsItsResourcesTitleAndItsTileClosesWithoutLayout()
        {
            var group = new VisualGroup(null, "Plug-ins", VisualGroupType.Default);
            var tab = new HttpPluginGroupForegroundViewModel(null, group);
            // Renaming the group after the tab exists still changes the tab's Title.
            group.Title = "Web pages";
            Assert.Equal("Web pages", tab.Title);

            // Closing the container's tile with no layout around it leaves an EmptyViewModel in
            // its place.
            tab.Container.ViewModel.Close();
            Assert.IsType<EmptyViewModel>(tab.Container.ViewModel);
        }

        [Fact]
        public void ServersChangeOfAWebPageReachesThePage()
        {
            var page = new ClientWebPage();
            int changes = 0;
            page.ConfigurationChanged += (sender, e) => changes++;

            // Each Update with a different configuration raises ConfigurationChanged, and the
            // parsed Address follows the last JSON.
            page.Update(new ClientUnit { Configuration = "{\"Address\":\"http://localhost/a\"}" });
            page.Update(new ClientUnit { Configuration = "{\"Address\":\"http://localhost/b\"}" });

            Assert.Equal(2, changes);
            Assert.Equal("http://localhost/b", page.Configuration.Address);
        }

        [Fact]
        public void NavigationWithoutTimeIsAtThePresentInUtc()
        {
            // With no time key, the message time is the present with DateTimeKind.Utc.
            NavigationMessage message = NavigationMessage.FromCommandLineArgs(new CommandLineArguments(new[] { "-channel", "5" }));

            Assert.Equal(DateTimeKind.Utc, message.Time.Kind);
        }
    }
}
