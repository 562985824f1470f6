/*
 * Tests LayoutAppearanceService's per-overlay visibility modes through a subclass that exposes its
 * protected save and load hooks. One test checks that a repeated set raises one change and that
 * the mode survives a save into a fresh service, where untouched overlays stay VisibileActive. The
 * other checks how modes loaded from an administrator source hold against later user data and user
 * changes.
 */
using System.Collections.Generic;
using Quanelin.Serialization;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Shared.DataContracts;
using VELMERIX.Shared.Visibility;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class LayoutAppearanceServiceTests
    {
        /// <summary>
        /// Save and Load call the protected persistence hooks for all data groups, and Load
        /// defaults to the user source.
        /// </summary>
        private class Service : LayoutAppearanceService
        {
            public DataContractsStorage Save() => OnGetPersistentData(PersistentDataGroup.All);

            public void Load(DataContractsStorage storage, PersistentDataSource source = PersistentDataSource.User) =>
                OnSetPersistentData(storage, source, PersistentDataGroup.All);
        }

        [Fact]
        public void OverlayModeIsKeptAcrossSaveAndLoad()
        {
            var saving = new Service();
            var changes = new List<OverlayVisibilityModeChangedEventArgs>();
            saving.OverlayVisibilityModeChanged += (s, e) => changes.Add(e);

            saving.SetOverlayVisibilityMode(OverlayType.RecordingStatus, OverlayVisibilityMode.Hidden);
            // The second, identical call must not raise the event again, so exactly one change is
            // recorded.
            saving.SetOverlayVisibilityMode(OverlayType.RecordingStatus, OverlayVisibilityMode.Hidden);

            var change = Assert.Single(changes);
            Assert.Equal(OverlayType.RecordingStatus, change.Type);
            Assert.Equal(OverlayVisibilityMode.Hidden, change.VisibilityMode);

            var loading = new Service();
            // A fresh service starts at VisibileActive before anything is loaded.
            Assert.Equal(OverlayVisibilityMode.VisibileActive, loading.GetOverlayVisibilityMode(OverlayType.RecordingStatus));
            loading.Load(saving.Save());
            Assert.Equal(OverlayVisibilityMode.Hidden, loading.GetOverlayVisibilityMode(OverlayType.RecordingStatus));
            // Hidden also makes GetAppearanceEnabled false for that overlay.
            Assert.False(loading.GetAppearanceEnabled(OverlayType.RecordingStatus));
            Assert.Equal(OverlayVisibilityMode.VisibileActive, loading.GetOverlayVisibilityMode(OverlayType.MotionDetectionStatus));
        }

        [Fact]
        public void AdministratorModeOfAnOverlayTheUserMayNotOverwriteWins()
        {
            var administrator = new DataContractsStorage();
            var visibility = new VisibilityDataContract();
            // Modes are stored as integers keyed by the overlay's integer value.
            visibility.OverlayVisibilityModes[(int)OverlayType.BookmarkIcon] = (int)OverlayVisibilityMode.Hidden;
            visibility.OverlayVisibilityModes[(int)OverlayType.RecordingStatus] = (int)OverlayVisibilityMode.VisibileAlways;
            administrator.Add(visibility);

            var user = new Service();
            user.SetOverlayVisibilityMode(OverlayType.BookmarkIcon, OverlayVisibilityMode.VisibileActive);
            user.SetOverlayVisibilityMode(OverlayType.RecordingStatus, OverlayVisibilityMode.Hidden);

            var service = new Service();
            // Administrator data is loaded first: BookmarkIcon Hidden and RecordingStatus
            // VisibileAlways, the latter read back at once.
            service.Load(administrator, PersistentDataSource.Administrator);
            Assert.Equal(OverlayVisibilityMode.VisibileAlways, service.GetOverlayVisibilityMode(OverlayType.RecordingStatus));
            service.Load(user.Save());

            // BookmarkIcon keeps the administrator's Hidden despite the user's VisibileActive.
            // RecordingStatus takes the user's Hidden over the administrator's VisibileAlways.
            Assert.Equal(OverlayVisibilityMode.Hidden, service.GetOverlayVisibilityMode(OverlayType.BookmarkIcon));
            Assert.Equal(OverlayVisibilityMode.Hidden, service.GetOverlayVisibilityMode(OverlayType.RecordingStatus));
            // A direct set afterwards is also ignored for the overlay the administrator hid.
            service.SetOverlayVisibilityMode(OverlayType.BookmarkIcon, OverlayVisibilityMode.VisibileAlways);
            Assert.Equal(OverlayVisibilityMode.Hidden, service.GetOverlayVisibilityMode(OverlayType.BookmarkIcon));
        }
    }
}
