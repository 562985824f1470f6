/*
 * Tests the portable loader, which turns a folder into a connected server in a ResourcesService.
 * The first test writes two empty .mp4 files to a fresh temp folder and runs the loader. It then
 * filters the servers by HasArchives and hands one track to a PlayerViewModel. The second test
 * loads a network-share path. Each test activates the service, makes it the running domain through
 * TestDomain.Use, and deactivates it in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Quanelin;
using Quanelin.Serialization;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Portable;
using VELMERIX.Application.Services.Libraries.Commands;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Common;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class PortablePlayerTests
    {
        /// <summary>
        /// The start hands the command line's paths to the loader; the channels pane (it doesn't load here) lists
        /// the servers its HasArchives filter takes, and a track it hands on plays in the player.
        /// </summary>
        [Fact]
        public void AFolderOfTwoFilesLoadedPlaysATrackInThePortablePlayer()
        {
            string folder = Path.Combine(Path.GetTempPath(), "portable-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Gate.mp4"), string.Empty);
            File.WriteAllText(Path.Combine(folder, "Yard.mp4"), string.Empty);
            var service = new ResourcesService();
            service.Activate();
            TestDomain.Use(service, new LibraryService(), new LayoutAppearanceService());
            try
            {
                // Load is private and static, so it is reached by reflection with a null target.
                // Its one argument is the array of command-line paths, wrapped in an object array
                // for Invoke. If the method is renamed, GetMethod returns null and Invoke throws.
                typeof(PortableFileLoader).GetMethod("Load", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { folder } });
                var listed = new FilteredBindingCollection<Server>(service.Servers, x => x.ConnectionFlags.HasFlag(DomainConnectionFlags.HasArchives));

                Server server = Assert.Single(listed);
                Assert.Equal(folder, server.Host);
                Assert.True(server.IsConnected);
                Assert.Equal(new[] { "Gate.mp4", "Yard.mp4" }, server.Channels.Select(x => x.Title));
                Assert.All(server.Channels, x => Assert.Single(x.ArchiveTracks));
                // Loaded folders are kept out of persistent data. Saving with every group through
                // the non-public OnGetPersistentData still gives no servers.
                var data = (DataContractsStorage)typeof(ResourcesService).GetMethod("OnGetPersistentData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { PersistentDataGroup.All });
                Assert.Empty(data.Get<ResourcesServicePersistentDataContract>().Servers);

                // NativeArchivePlayerViewModel.ActivateItem makes the track's tile (neither loads here), which plays it in the shared player.
                var player = new PlayerViewModel();
                // Index 1 is Yard.mp4, following the title order asserted above, and its single
                // archive track is the one played.
                ArchiveTrack track = server.Channels[1].ArchiveTracks[0];
                player.CreateChannel(track, new ExportViewPortSourceSnapshotCommand());
                Assert.Same(track, Assert.Single(player.Channels).Track);
            }
            finally
            {
                service.Deactivate();
                // The recursive delete removes the two files written at the start, even when an
                // assertion has failed.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AFolderOnANetworkShareIsTitledByItsLastSegment()
        {
            var service = new ResourcesService();
            service.Activate();
            TestDomain.Use(service);
            try
            {
                // LoadFolder takes one folder, unlike Load's array of paths, and the one server it
                // adds is titled by the path's last segment.
                PortableFileLoader.LoadFolder(@"\\nas\records\Cam1");

                Assert.Equal("Cam1", Assert.Single(service.Servers).Title);
            }
            finally
            {
                service.Deactivate();
            }
        }
    }
}
