/*
 * AccessControlDoor keeps one access control door's state as bindable properties and offers a list
 * of commands a user can trigger on that door. Update takes a Door object: it runs the base update
 * first, then stores the access control ID and rebuilds Actions. UpdateStatus takes a DoorStatus
 * and sets the online flag, timestamps, open and lock states, and a status text. Each entry in
 * Actions is an AccessControlDoorAction whose RelayCommand calls SendCommandAsync.
 * SendCommandAsync looks up the action's flag in the static Commands map and passes the matching
 * command to the door's Server.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using CentralServer;
using VELMERIX.Common;
using GalaSoft.MvvmLight.CommandWpf;
using Quanelin.DomainResources;
using Quanelin.Localization;
using VELMERIX.Common.Extensions;
using DoorLockStates = Quanelin.DomainResources.DoorLockStates;
using DoorOpenStates = Quanelin.DomainResources.DoorOpenStates;
using DoorStatus = Quanelin.DomainResources.DoorStatus;

namespace VELMERIX.Application.Services.Resources
{
    /// <summary>
    /// Represents a Central Server Monitor access control door and <see cref="Quanelin.DomainResources.Door"/> door collector.
    /// </summary>
    public class AccessControlDoor : Resource
    {
        /// <summary>
        /// Only the flags listed here can appear in Actions or be sent, because Update builds
        /// Actions from this map and SendCommandAsync rejects any other flag.
        /// </summary>
        public static readonly Dictionary<DoorActionFlags, DoorCommandTypes> Commands = new Dictionary<DoorActionFlags, DoorCommandTypes>()
        {
            { DoorActionFlags.UnlockDoor, DoorCommandTypes.Unlock },
            { DoorActionFlags.LockDoor, DoorCommandTypes.Lock },
            { DoorActionFlags.UnlockDoorTemporary, DoorCommandTypes.TempUnlock }
        };
        
        #region Fields

        private AccessControl _accessControl;
        private Channel _channel;
        private DateTime? _updateTime;
        private bool _isOnline;
        private DoorOpenStates _openState;
        private DoorLockStates _lockState;
        private string _status;

        #endregion

        /// <summary>
        /// Initialize a new instance of the <see cref="AccessControlDoor"/> class with the specified server.
        /// </summary>
        /// <param name="server">The server on which the resource resides.</param>
        public AccessControlDoor(Server server = null) : base(server)
        {
            // These defaults hold until the first UpdateStatus call: the door is offline and the
            // status text is the Closed display name.
            Type = ResourceType.Door;
            IsOnline = false;
            Status = DoorOpenStates.Closed.GetDisplayName();
            Actions = new BindingCollection<AccessControlDoorAction>();
        }

        #region Properties

        public AccessControl AccessControl
        {
            get => _accessControl;
            set => SetProperty(ref _accessControl, value);
        }

        public Channel Channel
        {
            get => _channel;
            set => SetProperty(ref _channel, value);
        }

        public DateTime? UpdateTime
        {
            get => _updateTime;
            set => SetProperty(ref _updateTime, value);
        }

        public bool IsOnline
        {
            get => _isOnline;
            set => SetProperty(ref _isOnline, value);
        }

        public DoorOpenStates OpenState
        {
            get => _openState;
            set => SetProperty(ref _openState, value);
        }

        public DoorLockStates LockState
        {
            get => _lockState;
            set => SetProperty(ref _lockState, value);
        }

        public string Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        public BindingCollection<AccessControlDoorAction> Actions { get; private set; }

        /// <summary>
        /// Stores the access control ID of the door.
        /// </summary>
        public int AccessControlIdentifier { get; private set; }

        #endregion

        /// <summary>
        /// Update resource with QUANELIN resource.
        /// </summary>
        /// <param name="quanelin">The <see cref="Quanelin.DomainResources.Door"/> door resource.</param>
        public override void Update(object quanelin)
        {
            // The type check runs before base.Update, so a non-Door argument throws without
            // changing any state.
            var door = quanelin as Door;
            if (door == null) throw new ArgumentException();

            base.Update(quanelin);

            this.Update(door);
        }

        /// <summary>
        /// Update status via <see cref="UpdateDoorStatusNotification"/>
        /// </summary>
        /// <param name="status"></param>
        public void UpdateStatus(DoorStatus status)
        {
            // Offline is the only open state that marks the door as not online.
            IsOnline = status.OpenState != DoorOpenStates.Offline;

            UpdateTime = status.Time;
            OpenState = status.OpenState;
            LockState = status.LockState;
            // This reads back the OpenState and LockState values just assigned. Closed with Locked
            // shows only the Closed display name. Closed with any other lock state shows both
            // display names joined by ", ".
            Status = OpenState == DoorOpenStates.Closed && LockState == DoorLockStates.Locked
                ? DoorOpenStates.Closed.GetDisplayName()
                : new[] { OpenState.GetDisplayName(), LockState.GetDisplayName() }.ElementsToString(", ");
        }

        /// <summary>
        /// Send door command asynchronously by server resource for the provided door action.
        /// </summary>
        /// <param name="action"></param>
        public void SendCommandAsync(DoorActionFlags action)
        {
            // Both checks throw before anything is sent, so calling without a Server or with an
            // unmapped flag fails at once. The call returns void, so the caller cannot wait for or
            // observe the send.
            if (Server == null) throw new InvalidOperationException();
            if (Commands.TryGetValue(action, out var command) == false) throw new ArgumentException();
            Server.SendDoorCommandAsync(this, command);
        }

      
        /// <summary>
        /// This rebuilds Actions from scratch on every update, so actions the door no longer allows
        /// disappear.
        /// </summary>
        private void Update(Quanelin.DomainResources.Door door)
        {
            AccessControlIdentifier = door.AccessControlId;

            // The using block disposes the SuppressNotifications scope on every exit, including
            // the early return below.
            using (Actions.SuppressNotifications())
            {
                // Clearing before the permission check means a door that is not permitted ends up
                // with an empty Actions list.
                Actions.Clear();

                // Actions use permission flags
                if (door.IsActionsPermitted == false) return;

                // One action is added for each map entry whose flag is set in the door's
                // ActionFlags.
                foreach (var command in Commands)
                {
                    if (door.ActionFlags.HasFlag(command.Key) == false) continue;

                    Actions.Add(new AccessControlDoorAction(this, command.Key));
                }
            }
        }
    }

    /// <summary>
    /// This is a bindable entry with a display title and a command. Executing the command forwards
    /// the stored flag to its door, so any exception from SendCommandAsync propagates out of the
    /// command.
    /// </summary>
    public class AccessControlDoorAction : NotifyPropertyChanged
    {
        private readonly AccessControlDoor _door;
        private readonly DoorActionFlags _action;
        public AccessControlDoorAction(AccessControlDoor door, DoorActionFlags action)
        {
            _door = door;
            _action = action;
            Title = _action.GetDisplayName();
            Command = new RelayCommand(OnExecute);
        }

        public string Title { get; private set; }
        public ICommand Command { get; private set; }

        private void OnExecute()
        {
            _door.SendCommandAsync(_action);
        }
    }
}
