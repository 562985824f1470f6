/*
 * Defines door command types and a DoorStatus that extends AccessControlItemStatus with lock, open
 * and alert state, which Init fills from a native CDoorStatus.
 */
using CentralServer;
using ClientSessions;
using System;

namespace Quanelin.DomainResources
{
	public enum DoorCommandTypes
	{
		/// <summary>
		/// Invalid is 0, so a default DoorCommandTypes value equals Invalid.
		/// </summary>
		Invalid = 0,
		[Quanelin.Localization.Display(285)]
		Lock = 1,
		[Quanelin.Localization.Display(287)]
		Unlock = 2,
		[Quanelin.Localization.Display(386)]
		TempUnlock = 3,
		[Quanelin.Localization.Display(643)]
		Lockdown = 4
	}
	public class DoorStatus : CentralServer.AccessControlItemStatus
	{
		private DoorLockStates _lockState;
		private DoorOpenStates _openState;
		private DoorAlertFlags _alertFlags;

		public DoorLockStates LockState
		{
			get => _lockState;
			set => _lockState = value;
		}

		public DoorOpenStates OpenState
		{
			get => _openState;
			set => _openState = value;
		}

		public DoorAlertFlags AlertFlags
		{
			get => _alertFlags;
			set => _alertFlags = value;
		}

		/// <summary>
		/// Sets the inherited ItemId and Time from doorId and the OLE Automation date, then casts
		/// the native state codes unchecked into the Quanelin enums.
		/// </summary>
		internal unsafe void Init(ClientSessions.CDoorStatus* Data)
		{
			ItemId = Data->doorId;
			Time = DateTime.FromOADate(Data->date);
			_lockState = (DoorLockStates)(*Data).lockState;
			_openState = (DoorOpenStates)(*Data).openState;
			_alertFlags = (DoorAlertFlags)(*Data).alertMask;
		}

		public DoorStatus()
		{
		}
	}
}
