/*
 * Checks how NavigationMessage.FromCommandLineArgs turns command-line keys into a message: mode,
 * channels, server, preset and times. Keys are given in the -key=value form, the -key value form
 * and with a slash prefix. The first test also round-trips the message through Json.NET to show
 * that its fields serialize.
 */
using System;
using Newtonsoft.Json;
using VELMERIX.Application.IPC;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Common;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class NavigationMessageTests
    {
        private static NavigationMessage Read(params string[] args)
        {
            return NavigationMessage.FromCommandLineArgs(new CommandLineArguments(args));
        }

        [Fact]
        public void NavigationKeysGiveMessageThatSurvivesJson()
        {
            var server = Guid.NewGuid();
            // '-channel' takes the two values that follow it, 3 and 12. Each becomes a channel
            // that shares the one -server GUID and preset 2. No till key is given, so TillTime
            // stays null.
            NavigationMessage message = Read("-mode=playback", "-channel", "3", "12", "-server", server.ToString(),
                "-preset=2", "-time=2024-05-06T07:08:09Z", "-since=2024-05-06T07:00:00Z");

            var copy = JsonConvert.DeserializeObject<NavigationMessage>(JsonConvert.SerializeObject(message));

            Assert.Equal(LayoutViewModelMode.Playback, copy.Mode);
            Assert.Equal(new[] { 3, 12 }, copy.Channels.ConvertAll(c => c.Identifier));
            Assert.All(copy.Channels, c => Assert.Equal(server, c.ServerIdentifier));
            Assert.All(copy.Channels, c => Assert.Equal(2, c.PresetIndex));
            // Times are compared after ToUniversalTime, so the check holds whatever DateTimeKind
            // the JSON round trip gives them.
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc), copy.Time.ToUniversalTime());
            Assert.Equal(new DateTime(2024, 5, 6, 7, 0, 0, DateTimeKind.Utc), copy.SinceTime.Value.ToUniversalTime());
            Assert.Null(copy.TillTime);
        }

        [Fact]
        public void ChannelAloneIsLiveOnFirstServerWithoutPreset()
        {
            NavigationMessage message = Read("/channel=5");

            Assert.Equal(LayoutViewModelMode.Live, message.Mode);
            NavigationMessageChannelData channel = Assert.Single(message.Channels);
            Assert.Equal(5, channel.Identifier);
            // Without -server or -preset the channel gets Guid.Empty and preset -1. With no mode
            // key the message is Live.
            Assert.Equal(Guid.Empty, channel.ServerIdentifier);
            Assert.Equal(-1, channel.PresetIndex);
        }

        [Fact]
        public void WithoutValidChannelThereIsNoMessage()
        {
            // 'front' isn't a number, so there is no channel, and the parser returns null rather
            // than an empty message.
            Assert.Null(Read("-channel", "front"));
        }
    }
}
