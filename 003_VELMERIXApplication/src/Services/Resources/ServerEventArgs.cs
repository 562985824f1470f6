/*
 * Base event data naming the server an event concerns, fixed at construction.
 */
using System;

namespace VELMERIX.Application.Services.Resources
{
	public class ServerEventArgs : EventArgs
	{
		public ServerEventArgs(Server server)
		{
			Server = server;
		}

		public Server Server { get; }
	}
}
