using System;
using Quanelin.DomainResources;
using Quanelin.Localization;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.AccessControls;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class AccessControlDoorTests
    {
        [Fact]
        public void StatusNamesOnlyClosedForAClosedLockedDoorAndBothStatesOtherwise()
        {
            var door = new AccessControlDoor();

            door.UpdateStatus(new DoorStatus { OpenState = DoorOpenStates.Opened, LockState = DoorLockStates.Unlocked });
            Assert.Equal(DoorOpenStates.Opened.GetDisplayName() + ", " + DoorLockStates.Unlocked.GetDisplayName(), door.Status);

            door.UpdateStatus(new DoorStatus { OpenState = DoorOpenStates.Closed, LockState = DoorLockStates.Locked });
            Assert.Equal(DoorOpenStates.Closed.GetDisplayName(), door.Status);
        }

        [Fact]
        public void OnlyADoorUpdatesItAndADoorWithoutPermissionOffersNoActions()
        {
            var door = new AccessControlDoor();
            Assert.Throws<ArgumentException>(() => door.Update(new Quanelin.DomainResources.Resource()));

            door.Update(new Door { Identifier = 7, Title = "Main Lobby", AccessControlId = 3, IsActionsPermitted = false, ActionFlags = DoorActionFlags.LockDoor | DoorActionFlags.UnlockDoor });

            Assert.Equal(3, door.AccessControlIdentifier);
            Assert.Empty(door.Actions);
            Assert.True(door.Filter("lobby"));
            Assert.False(door.Filter("garage"));
        }

        [Fact]
        public void ACommandNeedsAServerAndAnActionTheDoorCanSend()
        {
            Assert.Throws<InvalidOperationException>(() => new AccessControlDoor().SendCommandAsync(DoorActionFlags.LockDoor));

            var door = new AccessControlDoor(new ResourcesService().CreateServer());
            Assert.Throws<ArgumentException>(() => door.SendCommandAsync(DoorActionFlags.LockdownDoor));
            door.SendCommandAsync(DoorActionFlags.LockDoor);
        }
    }
}
