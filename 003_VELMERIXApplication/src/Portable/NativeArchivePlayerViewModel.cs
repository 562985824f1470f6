/*
 * Player view model for archive tracks: it opens a timeline around the current UTC time and builds
 * a PortableViewPortViewModel for each archive track, all sharing one player.
 */
using System;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts;

namespace VELMERIX.Application.Portable
{
    public class NativeArchivePlayerViewModel : PortablePlayerViewModel
    {
        public NativeArchivePlayerViewModel()
            : base(new PlayerViewModel())
        {
            this.Title = Resources.STR_NativeArchivePlayerForeground_NativeArchivePlayerForeground_Title;

            var now = DateTime.UtcNow;
            // The arguments are now minus three hours, now plus three hours, and now; at 12:00 UTC
            // they are 09:00, 15:00 and 12:00.
            PlayerViewModel.Initialize(now.Subtract(TimeSpan.FromHours(3)), now.Add(TimeSpan.FromHours(3)), now);

            // Resources are matched by type, and the allocator assumes each resource it gets is an
            // ArchiveTrack.
            this.ViewPortViewModelAllocators[typeof(ArchiveTrack)] = res => new PortableViewPortViewModel((ArchiveTrack)res, this.PlayerViewModel);
        }
    }
}
