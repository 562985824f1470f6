/*
 * Defines door alert, lock and open state enums and a DoorStatus snapshot; the internal
 * constructor fills that snapshot from a native CDoorStatus.
 */
using System;
using ClientSessions;

namespace CentralServer
{
	/// <summary>
	/// Alert bits combine; for example, ForcedOpen | HeldOpen is 5.
	/// </summary>
	[Flags]
	public enum DoorAlertFlags
	{
		None = 0,
		ForcedOpen = 1,
		ForcedOpenMasked = 2,
		HeldOpen = 4,
		HeldOpenMasked = 8
	}
	public enum DoorLockStates
	{
		Unknown,
		Locked,
		Unlocked
	}
	public enum DoorOpenStates
	{
		Unknown,
		Closed,
		Opened,
		Offline,
		Unavailable
	}
	public class DoorStatus
	{
		private int _doorId;
		private DoorLockStates _lockState;
		private DoorOpenStates _openState;
		private DoorAlertFlags _alertFlags;
		private DateTime _time;

		public int DoorId
		{
			get => _doorId;
			set => _doorId = value;
		}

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

		public DateTime Time
		{
			get => _time;
			set => _time = value;
		}
		/// <summary>
		/// Native codes are cast without range checks, so an unlisted lock or open code survives as
		/// a raw enum value; date is an OLE Automation double.
		/// </summary>
		internal unsafe DoorStatus(CDoorStatus* Data)
		{
			_doorId = Data->doorId;
			_lockState = (DoorLockStates)(*Data).lockState;
			_openState = (DoorOpenStates)(*Data).openState;
			_alertFlags = (DoorAlertFlags)(*Data).alertMask;
			_time = DateTime.FromOADate(Data->date);
		}
		public DoorStatus()
		{
		}
	}
}
