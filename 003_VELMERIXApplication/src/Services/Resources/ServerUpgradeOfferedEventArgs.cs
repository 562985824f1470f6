/*
 * Event data carrying one client upgrade data object, null until set.
 */
using System;
using CentralServer;

namespace VELMERIX.Application.Services.Resources
{
	public class ServerUpgradeOfferedEventArgs : EventArgs
	{
		public ClientUpgradeData UpgradeData { get; set; }
	}
}
